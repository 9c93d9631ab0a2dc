/*
 * Sorts the rotary axis entries of param_list into five slots, by whether each is a workpiece axis
 * and by its axis number, and then rebuilds the five angle parameters AZ, WA, EL, WE and SA from
 * those slots. Every read of param_list and of its entries goes through JScript late binding, with
 * property names given as strings and a script engine from GetEngine. The key scan runs to the end
 * before anything is changed; after it, an offset picked from mtd_type chooses which slot feeds
 * each angle. Each angle is then either removed with remove_param_ex, or has a prefix copied onto
 * its current entry and is handed to replace_param with the source key.
 */
using System;
using Microsoft.JScript;
using Microsoft.JScript.Vsa;
using System.CodeDom.Compiler ; 
using System.CodeDom ; 
using System.Collections.Generic ;

namespace OptfileConverter3018
{
    public partial class OptfileObject:INeedEngine
    {
        /// <summary>
        /// Works in two phases that must stay in this order: a read-only scan that fills plist,
        /// then five blocks that change the angle parameters. The value returned does not depend on
        /// what the scan finds.
        /// </summary>
        public  virtual bool remove_AZ_EL()
        {
            // Set to true once and never reassigned, so every call that reaches the end returns
            // true.
            bool result;
            // Five slots, each filled by axis kind and number: 0 is non-workpiece axis 1, 1 is
            // workpiece axis 1, 2 is non-workpiece axis 2, 3 is workpiece axis 2, and 4 is
            // non-workpiece axis 3.
            ArrayObject plist;
            // Holds the param_list key currently being classified; it is what gets stored into a
            // slot, not the entry itself.
            object plist_index;
            // Kept as a double because it is added to and subtracted from slot numbers before
            // indexing the JScript array plist; it ends up as 0 or 2.
            double offset;
            result=true;
            // Each slot starts as an empty string, which the later == "" tests use to mean that no
            // rotary axis of that kind and number was found.
            plist=Microsoft.JScript.Globals.ConstructArrayLiteral(new object[]{"","","","",""});
            plist_index=null;
            // param_list is reached only through JScript late binding, so its Keys member is
            // looked up by name at run time rather than through a typed interface.
            Microsoft.JScript.LateBinding keys_binding = new Microsoft.JScript.LateBinding("Keys");
            keys_binding.obj = Microsoft.JScript.Convert.ToObject(param_list, ((INeedEngine)this).GetEngine());
            // ForIn.JScriptGetEnumerator walks the Keys value with JScript for...in rules, so each
            // Current is one key of param_list.
            System.Collections.IEnumerator enumerator = Microsoft.JScript.ForIn.JScriptGetEnumerator(Microsoft.JScript.Convert.ToForInObject(keys_binding.GetNonMissingValue(), ((INeedEngine)this).GetEngine()));
            // Nothing in this loop changes param_list; every removal and replacement comes after
            // it ends, so the enumeration runs over an unchanged collection.
            while (enumerator.MoveNext())
            {
                plist_index=enumerator.Current;
                // Each key is checked again with Contains before its entry is read; a key for
                // which Contains gives false is skipped and its slot stays untouched.
                Microsoft.JScript.LateBinding contains_binding = new Microsoft.JScript.LateBinding("Contains");
                contains_binding.obj = Microsoft.JScript.Convert.ToObject(param_list, ((INeedEngine)this).GetEngine());
                if (Microsoft.JScript.Convert.ToBoolean(contains_binding.Call(new object[]{plist_index}, false, false, ((INeedEngine)this).GetEngine()), true))
                {
                    Microsoft.JScript.LateBinding type_binding = new Microsoft.JScript.LateBinding("type");
                    // LateBinding.CallValue with param_list and the key fetches the entry stored
                    // under that key; the type property is then read from that entry by name.
                    type_binding.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[]{plist_index}, false, false, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine());
                    // JScript loose == against the string AXIS; entries of any other type are not
                    // sorted into a slot.
                    if (new Microsoft.JScript.Equality((int)JSToken.Equal).EvaluateEquality(type_binding.GetNonMissingValue(), "AXIS"))
                    {
                        Microsoft.JScript.LateBinding axis_type_binding = new Microsoft.JScript.LateBinding("axis_type");
                        axis_type_binding.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[]{plist_index}, false, false, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine());
                        // Only rotary axes are sorted; an AXIS entry with any other axis_type
                        // leaves every slot as it was.
                        if (new Microsoft.JScript.Equality((int)JSToken.Equal).EvaluateEquality(axis_type_binding.GetNonMissingValue(), "rotary"))
                        {
                            Microsoft.JScript.LateBinding wp_axis_binding = new Microsoft.JScript.LateBinding("is_wp_axis");
                            wp_axis_binding.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[]{plist_index}, false, false, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine());
                            // Convert.ToBoolean uses JScript truthiness, so false, 0, an empty
                            // string, null and undefined all send the axis to the non-workpiece
                            // branch below.
                            if (Microsoft.JScript.Convert.ToBoolean(wp_axis_binding.GetNonMissingValue(), true))
                            {
                                Microsoft.JScript.LateBinding axis_number_binding = new Microsoft.JScript.LateBinding("axis_number");
                                axis_number_binding.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[]{plist_index}, false, false, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine());
                                object axis_number = axis_number_binding.GetNonMissingValue();
                                // Strict equality needs both type and value to match, so a string
                                // "1" would not match; numbers other than 1 or 2 leave the
                                // workpiece slots unchanged.
                                if (Microsoft.JScript.StrictEquality.JScriptStrictEquals(axis_number, 1))
                                {
                                    // A later key with the same axis number overwrites an earlier
                                    // one, so the last matching key in enumeration order is the
                                    // one kept in a slot.
                                    plist[1]=plist_index;
                                }
                                else if (Microsoft.JScript.StrictEquality.JScriptStrictEquals(axis_number, 2))
                                {
                                    // Workpiece axis 2 goes into slot 3, the slot the WE block
                                    // reads when offset is 0.
                                    plist[3]=plist_index;
                                }
                            }
                            else
                            {
                                // Non-workpiece axes read axis_number the same way but have three
                                // slots instead of two.
                                Microsoft.JScript.LateBinding axis_number_binding = new Microsoft.JScript.LateBinding("axis_number");
                                axis_number_binding.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[]{plist_index}, false, false, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine());
                                object axis_number = axis_number_binding.GetNonMissingValue();
                                if (Microsoft.JScript.StrictEquality.JScriptStrictEquals(axis_number, 1))
                                {
                                    // Slot 0 is the source for AZ when offset is 0.
                                    plist[0]=plist_index;
                                }
                                else if (Microsoft.JScript.StrictEquality.JScriptStrictEquals(axis_number, 2))
                                {
                                    // Slot 2 is the source for EL when offset is 0 and for AZ when
                                    // offset is 2.
                                    plist[2]=plist_index;
                                }
                                else if (Microsoft.JScript.StrictEquality.JScriptStrictEquals(axis_number, 3))
                                {
                                    // Slot 4 feeds SA; its index never goes through the offset.
                                    plist[4]=plist_index;
                                }
                            }
                        }
                    }
                }
            }
            // Reset to 0 after the scan; this is the value used for every mtd_type other than the
            // two strings tested next.
            offset=0;
            // mtd_type is matched with JScript loose == against exactly two strings; anything else
            // keeps offset at 0.
            if (new Microsoft.JScript.Equality((int)JSToken.Equal).EvaluateEquality(this.mtd_type, "5axis_table_head")||new Microsoft.JScript.Equality((int)JSToken.Equal).EvaluateEquality(this.mtd_type, "5axis_table_table"))
            {
                // With offset 2 the primary and secondary sources swap: AZ reads
                // plist[0+2]=plist[2] and EL reads plist[2-2]=plist[0], WA reads plist[3] and WE
                // reads plist[1], while SA still reads plist[4].
                offset=2;
            }
            // Each of the five blocks follows the same pattern. This test reads the unshifted slot
            // plist[0], while the prefix and replacement below use plist[0+offset]; with offset 2
            // those are different slots.
            if (new Microsoft.JScript.Equality((int)JSToken.Equal).EvaluateEquality(plist[0], ""))
            {
                // With no slot 0 key, AZ is removed through remove_param_ex, called with the
                // parameter name, a text label and "r".
                this.remove_param_ex("AZ", "Primary Angle", "r");
            }
            else
            {
                // Reads the prefix of the source entry, the one whose key is stored in
                // plist[0+offset].
                Microsoft.JScript.LateBinding source_prefix = new Microsoft.JScript.LateBinding("prefix");
                source_prefix.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[]{plist[0+offset]}, false, false, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine());
                // JScript != is evaluated and then negated. The prefix copy below depends on that
                // result, but replace_param at the end of this branch runs in either case.
                if (!new Microsoft.JScript.Equality((int)JSToken.NotEqual).EvaluateEquality(source_prefix.GetNonMissingValue(), ""))
                {
                    Microsoft.JScript.LateBinding target_prefix = new Microsoft.JScript.LateBinding("prefix");
                    // The target is the entry currently stored under the AZ key, looked up by name
                    // in param_list.
                    target_prefix.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[]{"AZ"}, false, false, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine());
                    // target_param is the target entry itself (the binding's obj), not its prefix,
                    // so the type tests below run on the entry.
                    object target_param = target_prefix.obj;
                    // The type tests run in order ParamAxisObject, ParamGroupObject, ParamObject,
                    // StructObject, and the first one that matches picks the cast used to write
                    // prefix as a typed field.
                    if (!(target_param is ParamAxisObject))
                    {
                        if (!(target_param is ParamGroupObject))
                        {
                            if (!(target_param is ParamObject))
                            {
                                if (!(target_param is StructObject))
                                {
                                    // For an entry of none of the four types, prefix is written by
                                    // late-bound SetValue on the entry's prefix property.
                                    Microsoft.JScript.LateBinding new_prefix = new Microsoft.JScript.LateBinding("prefix");
                                    // The source prefix is read again through a new binding, not
                                    // taken from source_prefix, so it reflects the entry at this
                                    // moment.
                                    new_prefix.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[]{plist[0+offset]}, false, false, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine());
                                    target_prefix.SetValue(new_prefix.GetNonMissingValue());
                                }
                                else
                                {
                                    // StructObject targets get the source prefix written straight
                                    // into their prefix field.
                                    Microsoft.JScript.LateBinding new_prefix = new Microsoft.JScript.LateBinding("prefix");
                                    new_prefix.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[]{plist[0+offset]}, false, false, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine());
                                    ((StructObject)target_param).prefix=new_prefix.GetNonMissingValue();
                                }
                            }
                            else
                            {
                                // ParamObject targets are handled the same way through a cast.
                                Microsoft.JScript.LateBinding new_prefix = new Microsoft.JScript.LateBinding("prefix");
                                new_prefix.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[]{plist[0+offset]}, false, false, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine());
                                ((ParamObject)target_param).prefix=new_prefix.GetNonMissingValue();
                            }
                        }
                        else
                        {
                            // ParamGroupObject targets receive the prefix through their typed
                            // field.
                            Microsoft.JScript.LateBinding new_prefix = new Microsoft.JScript.LateBinding("prefix");
                            new_prefix.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[]{plist[0+offset]}, false, false, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine());
                            ((ParamGroupObject)target_param).prefix=new_prefix.GetNonMissingValue();
                        }
                    }
                    else
                    {
                        // ParamAxisObject is tested first, so an entry of this type never reaches
                        // the later checks.
                        Microsoft.JScript.LateBinding new_prefix = new Microsoft.JScript.LateBinding("prefix");
                        new_prefix.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[]{plist[0+offset]}, false, false, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine());
                        ((ParamAxisObject)target_param).prefix=new_prefix.GetNonMissingValue();
                    }
                }
                // The prefix write above has already gone to the entry under AZ before
                // replace_param is called with the source key plist[0+offset].
                this.replace_param("AZ", plist[0+offset]);
            }
            // WA follows the AZ pattern: the empty test reads slot 1, while the source is
            // plist[1+offset], which is 1 or 3.
            if (new Microsoft.JScript.Equality((int)JSToken.Equal).EvaluateEquality(plist[1], ""))
            {
                // WA is removed when no workpiece axis 1 key was found.
                this.remove_param_ex("WA", "Primary WP Angle", "r");
            }
            else
            {
                Microsoft.JScript.LateBinding source_prefix = new Microsoft.JScript.LateBinding("prefix");
                // With offset 0 this reads the prefix of the workpiece axis 1 entry; with offset 2
                // it reads workpiece axis 2 from slot 3.
                source_prefix.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[]{plist[1+offset]}, false, false, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine());
                if (!new Microsoft.JScript.Equality((int)JSToken.NotEqual).EvaluateEquality(source_prefix.GetNonMissingValue(), ""))
                {
                    Microsoft.JScript.LateBinding target_prefix = new Microsoft.JScript.LateBinding("prefix");
                    // The target entry is looked up under the WA key.
                    target_prefix.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[]{"WA"}, false, false, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine());
                    object target_param = target_prefix.obj;
                    // Same type dispatch as for AZ: the first matching type decides how prefix is
                    // written.
                    if (!(target_param is ParamAxisObject))
                    {
                        if (!(target_param is ParamGroupObject))
                        {
                            if (!(target_param is ParamObject))
                            {
                                if (!(target_param is StructObject))
                                {
                                    // Fallback late-bound write of prefix for an entry of none of
                                    // the four types.
                                    Microsoft.JScript.LateBinding new_prefix = new Microsoft.JScript.LateBinding("prefix");
                                    new_prefix.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[]{plist[1+offset]}, false, false, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine());
                                    target_prefix.SetValue(new_prefix.GetNonMissingValue());
                                }
                                else
                                {
                                    // Typed write for a StructObject target.
                                    Microsoft.JScript.LateBinding new_prefix = new Microsoft.JScript.LateBinding("prefix");
                                    new_prefix.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[]{plist[1+offset]}, false, false, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine());
                                    ((StructObject)target_param).prefix=new_prefix.GetNonMissingValue();
                                }
                            }
                            else
                            {
                                // Typed write for a ParamObject target.
                                Microsoft.JScript.LateBinding new_prefix = new Microsoft.JScript.LateBinding("prefix");
                                new_prefix.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[]{plist[1+offset]}, false, false, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine());
                                ((ParamObject)target_param).prefix=new_prefix.GetNonMissingValue();
                            }
                        }
                        else
                        {
                            // Typed write for a ParamGroupObject target.
                            Microsoft.JScript.LateBinding new_prefix = new Microsoft.JScript.LateBinding("prefix");
                            new_prefix.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[]{plist[1+offset]}, false, false, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine());
                            ((ParamGroupObject)target_param).prefix=new_prefix.GetNonMissingValue();
                        }
                    }
                    else
                    {
                        // Typed write for a ParamAxisObject target.
                        Microsoft.JScript.LateBinding new_prefix = new Microsoft.JScript.LateBinding("prefix");
                        new_prefix.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[]{plist[1+offset]}, false, false, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine());
                        ((ParamAxisObject)target_param).prefix=new_prefix.GetNonMissingValue();
                    }
                }
                // The WA key is handed to replace_param together with the source key in
                // plist[1+offset].
                this.replace_param("WA", plist[1+offset]);
            }
            // EL tests slot 2, filled from non-workpiece axis 2.
            if (new Microsoft.JScript.Equality((int)JSToken.Equal).EvaluateEquality(plist[2], ""))
            {
                // Without that key, EL is removed with its own label.
                this.remove_param_ex("EL", "Secondary Angle", "r");
            }
            else
            {
                Microsoft.JScript.LateBinding source_prefix = new Microsoft.JScript.LateBinding("prefix");
                // Here the offset is subtracted: plist[2-0]=plist[2] normally, or
                // plist[2-2]=plist[0] for the two listed mtd_type values.
                source_prefix.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[]{plist[2-offset]}, false, false, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine());
                if (!new Microsoft.JScript.Equality((int)JSToken.NotEqual).EvaluateEquality(source_prefix.GetNonMissingValue(), ""))
                {
                    Microsoft.JScript.LateBinding target_prefix = new Microsoft.JScript.LateBinding("prefix");
                    // The target is the entry currently under EL.
                    target_prefix.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[]{"EL"}, false, false, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine());
                    object target_param = target_prefix.obj;
                    // Same four-way type dispatch, tried in the same order as in the earlier
                    // blocks.
                    if (!(target_param is ParamAxisObject))
                    {
                        if (!(target_param is ParamGroupObject))
                        {
                            if (!(target_param is ParamObject))
                            {
                                if (!(target_param is StructObject))
                                {
                                    // Late-bound fallback when the EL entry matches none of the
                                    // four types.
                                    Microsoft.JScript.LateBinding new_prefix = new Microsoft.JScript.LateBinding("prefix");
                                    new_prefix.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[]{plist[2-offset]}, false, false, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine());
                                    target_prefix.SetValue(new_prefix.GetNonMissingValue());
                                }
                                else
                                {
                                    // StructObject branch for EL.
                                    Microsoft.JScript.LateBinding new_prefix = new Microsoft.JScript.LateBinding("prefix");
                                    new_prefix.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[]{plist[2-offset]}, false, false, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine());
                                    ((StructObject)target_param).prefix=new_prefix.GetNonMissingValue();
                                }
                            }
                            else
                            {
                                // ParamObject branch for EL.
                                Microsoft.JScript.LateBinding new_prefix = new Microsoft.JScript.LateBinding("prefix");
                                new_prefix.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[]{plist[2-offset]}, false, false, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine());
                                ((ParamObject)target_param).prefix=new_prefix.GetNonMissingValue();
                            }
                        }
                        else
                        {
                            // ParamGroupObject branch for EL.
                            Microsoft.JScript.LateBinding new_prefix = new Microsoft.JScript.LateBinding("prefix");
                            new_prefix.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[]{plist[2-offset]}, false, false, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine());
                            ((ParamGroupObject)target_param).prefix=new_prefix.GetNonMissingValue();
                        }
                    }
                    else
                    {
                        // ParamAxisObject branch for EL.
                        Microsoft.JScript.LateBinding new_prefix = new Microsoft.JScript.LateBinding("prefix");
                        new_prefix.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[]{plist[2-offset]}, false, false, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine());
                        ((ParamAxisObject)target_param).prefix=new_prefix.GetNonMissingValue();
                    }
                }
                // replace_param receives the shifted source key plist[2-offset].
                this.replace_param("EL", plist[2-offset]);
            }
            // WE tests slot 3, filled from workpiece axis 2.
            if (new Microsoft.JScript.Equality((int)JSToken.Equal).EvaluateEquality(plist[3], ""))
            {
                // WE is removed when slot 3 is still empty.
                this.remove_param_ex("WE", "Secondary WP Angle", "r");
            }
            else
            {
                Microsoft.JScript.LateBinding source_prefix = new Microsoft.JScript.LateBinding("prefix");
                // Source index 3-offset is 3 normally and 1 with offset 2, so WE then takes the
                // workpiece axis 1 key.
                source_prefix.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[]{plist[3-offset]}, false, false, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine());
                if (!new Microsoft.JScript.Equality((int)JSToken.NotEqual).EvaluateEquality(source_prefix.GetNonMissingValue(), ""))
                {
                    Microsoft.JScript.LateBinding target_prefix = new Microsoft.JScript.LateBinding("prefix");
                    // The target is the entry under the WE key.
                    target_prefix.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[]{"WE"}, false, false, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine());
                    object target_param = target_prefix.obj;
                    // Type dispatch identical to the other blocks.
                    if (!(target_param is ParamAxisObject))
                    {
                        if (!(target_param is ParamGroupObject))
                        {
                            if (!(target_param is ParamObject))
                            {
                                if (!(target_param is StructObject))
                                {
                                    // Late-bound fallback write of prefix on the WE entry.
                                    Microsoft.JScript.LateBinding new_prefix = new Microsoft.JScript.LateBinding("prefix");
                                    new_prefix.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[]{plist[3-offset]}, false, false, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine());
                                    target_prefix.SetValue(new_prefix.GetNonMissingValue());
                                }
                                else
                                {
                                    // StructObject branch for WE.
                                    Microsoft.JScript.LateBinding new_prefix = new Microsoft.JScript.LateBinding("prefix");
                                    new_prefix.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[]{plist[3-offset]}, false, false, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine());
                                    ((StructObject)target_param).prefix=new_prefix.GetNonMissingValue();
                                }
                            }
                            else
                            {
                                // ParamObject branch for WE.
                                Microsoft.JScript.LateBinding new_prefix = new Microsoft.JScript.LateBinding("prefix");
                                new_prefix.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[]{plist[3-offset]}, false, false, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine());
                                ((ParamObject)target_param).prefix=new_prefix.GetNonMissingValue();
                            }
                        }
                        else
                        {
                            // ParamGroupObject branch for WE.
                            Microsoft.JScript.LateBinding new_prefix = new Microsoft.JScript.LateBinding("prefix");
                            new_prefix.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[]{plist[3-offset]}, false, false, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine());
                            ((ParamGroupObject)target_param).prefix=new_prefix.GetNonMissingValue();
                        }
                    }
                    else
                    {
                        // ParamAxisObject branch for WE.
                        Microsoft.JScript.LateBinding new_prefix = new Microsoft.JScript.LateBinding("prefix");
                        new_prefix.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[]{plist[3-offset]}, false, false, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine());
                        ((ParamAxisObject)target_param).prefix=new_prefix.GetNonMissingValue();
                    }
                }
                // WE is replaced with the key from plist[3-offset].
                this.replace_param("WE", plist[3-offset]);
            }
            // SA tests slot 4, filled only from non-workpiece axis 3; this block uses no offset
            // anywhere.
            if (new Microsoft.JScript.Equality((int)JSToken.Equal).EvaluateEquality(plist[4], ""))
            {
                // SA is removed when no such axis was found.
                this.remove_param_ex("SA", "Third Angle", "r");
            }
            else
            {
                Microsoft.JScript.LateBinding source_prefix = new Microsoft.JScript.LateBinding("prefix");
                // The source prefix is read from the entry keyed by plist[4].
                source_prefix.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[]{plist[4]}, false, false, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine());
                if (!new Microsoft.JScript.Equality((int)JSToken.NotEqual).EvaluateEquality(source_prefix.GetNonMissingValue(), ""))
                {
                    Microsoft.JScript.LateBinding target_prefix = new Microsoft.JScript.LateBinding("prefix");
                    // The target is the entry currently under SA.
                    target_prefix.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[]{"SA"}, false, false, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine());
                    object target_param = target_prefix.obj;
                    // Same ordered type tests as above.
                    if (!(target_param is ParamAxisObject))
                    {
                        if (!(target_param is ParamGroupObject))
                        {
                            if (!(target_param is ParamObject))
                            {
                                if (!(target_param is StructObject))
                                {
                                    // Late-bound fallback write for the SA entry.
                                    Microsoft.JScript.LateBinding new_prefix = new Microsoft.JScript.LateBinding("prefix");
                                    new_prefix.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[]{plist[4]}, false, false, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine());
                                    target_prefix.SetValue(new_prefix.GetNonMissingValue());
                                }
                                else
                                {
                                    // StructObject branch for SA.
                                    Microsoft.JScript.LateBinding new_prefix = new Microsoft.JScript.LateBinding("prefix");
                                    new_prefix.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[]{plist[4]}, false, false, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine());
                                    ((StructObject)target_param).prefix=new_prefix.GetNonMissingValue();
                                }
                            }
                            else
                            {
                                // ParamObject branch for SA.
                                Microsoft.JScript.LateBinding new_prefix = new Microsoft.JScript.LateBinding("prefix");
                                new_prefix.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[]{plist[4]}, false, false, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine());
                                ((ParamObject)target_param).prefix=new_prefix.GetNonMissingValue();
                            }
                        }
                        else
                        {
                            // ParamGroupObject branch for SA.
                            Microsoft.JScript.LateBinding new_prefix = new Microsoft.JScript.LateBinding("prefix");
                            new_prefix.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[]{plist[4]}, false, false, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine());
                            ((ParamGroupObject)target_param).prefix=new_prefix.GetNonMissingValue();
                        }
                    }
                    else
                    {
                        // ParamAxisObject branch for SA.
                        Microsoft.JScript.LateBinding new_prefix = new Microsoft.JScript.LateBinding("prefix");
                        new_prefix.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, param_list, new object[]{plist[4]}, false, false, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine());
                        ((ParamAxisObject)target_param).prefix=new_prefix.GetNonMissingValue();
                    }
                }
                // SA is the last of the five; by now each angle has been either removed or passed
                // to replace_param exactly once.
                this.replace_param("SA", plist[4]);
            }
            // Still true, whether slots were filled, removals were made or replacements done.
            return result;
        }
    }
}
