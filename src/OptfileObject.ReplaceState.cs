/*
 * Renames one state of a group parameter everywhere an option file refers to it. replace_state
 * first checks that the named parameter, if it is in param_list, is a GROUP or UGROUP. It then
 * moves the state's value to the new name and updates init_data. Next it rewrites matching frame
 * items in every block and in STRUCT parameters, and finally rewrites state literals in
 * script_text with regular expressions. The private helpers route every property read, write, call
 * and index through JScript late binding, using the engine from get_engine.
 */
namespace OptfileConverter3018 {
using System;
using System.Collections;
using System.Security.Policy;
using System.Text.RegularExpressions;
using Microsoft.JScript;
using Microsoft.JScript.Vsa;


using JSConvert = Microsoft.JScript.Convert;

public partial class OptfileObject : INeedEngine
{
/// <summary>
/// Returns false, changing nothing, only when a_reg is in param_list with a type other than GROUP
/// or UGROUP. If a_reg is absent from param_list, the flag stays true: the group steps are skipped,
/// but frame items and script text are still rewritten.
/// </summary>
public virtual bool replace_state(object a_reg, object a_old_state, object a_new_state)
{
    object variable;
    bool all_values_replaced = true;
    double block_num;
    
    if (JSConvert.ToBoolean(call_member(param_list, "Contains", a_reg), true))
    {
        object type = get_member(call_value(param_list, a_reg), "type");
        
        if (!(Equality.JScriptEquals(type, "GROUP") || Equality.JScriptEquals(type, "UGROUP")))
        {
            all_values_replaced = false;
        }
    }
    
    if (all_values_replaced == true)
    {
        if (JSConvert.ToBoolean(call_member(param_list, "Contains", a_reg), true))
        {
            object group = call_value(param_list, a_reg);
            
            // Only the first entry equal to a_old_state is handled. The break follows the splice,
            // so indices shifted by it are never read.
            for (block_num = 0; Relational.JScriptCompare(block_num, get_member(get_member(group, "state_names"), "length")) < 0; block_num++)
            {
                if (Equality.JScriptEquals(item_of(get_member(group, "state_names"), block_num), a_old_state))
                {
                    // The value is read, as a string, before the splice removes it.
                    object new_value = call_member(item_of(get_member(group, "state_values"), block_num), "toString");
                    
                    // Both arrays are spliced at the same index so names and values stay paired.
                    call_member(get_member(group, "state_names"), "splice", block_num, 1);
                    call_member(get_member(group, "state_values"), "splice", block_num, 1);
                    
                    // Example: names [A,B,C], renaming B to X. The splice leaves [A,C] and X is
                    // appended, giving [A,C,X] with B's value at index 2, so the state's position
                    // changes. If X already existed, its value is overwritten instead.
                    add_group_state_value(call_value(param_list, a_reg), a_new_state, new_value);
                    
                    break;
                }
            }
        }
    }
    
    if (all_values_replaced == true)
    {
        if (JSConvert.ToBoolean(call_member(param_list, "Contains", a_reg), true))
        {
            // The initial state follows the rename so it still names an existing state.
            if (Equality.JScriptEquals(get_member(call_value(param_list, a_reg), "init_data"), a_old_state))
            {
                set_member(call_value(param_list, a_reg), "init_data", a_new_state);
            }
        }
    }
    
    if (all_values_replaced == true)
    {
        IEnumerator blocks = ForIn.JScriptGetEnumerator(JSConvert.ToForInObject(get_member(block_list, "Values"), get_engine()));
        while (blocks.MoveNext())
        {
            variable = blocks.Current;
            replace_group_state_in_frame_list(get_member(variable, "frames_list"), a_reg, a_old_state, a_new_state);
        }
    }
    
    if (all_values_replaced == true)
    {
        IEnumerator params_enum = ForIn.JScriptGetEnumerator(JSConvert.ToForInObject(get_member(param_list, "Values"), get_engine()));
        while (params_enum.MoveNext())
        {
            variable = params_enum.Current;
            // Only parameters of type STRUCT have their frames_list scanned.
            if (Equality.JScriptEquals(get_member(variable, "type"), "STRUCT"))
            {
                replace_group_state_in_frame_list(get_member(variable, "frames_list"), a_reg, a_old_state, a_new_state);
            }
        }
    }
    
    if (all_values_replaced == true)
    {
        RegexOptions options = RegexOptions.Compiled | RegexOptions.CultureInvariant;
        string reg = JSConvert.ToString(a_reg, true);
        string old_state = JSConvert.ToString(a_old_state, true);
        // Dollar signs are doubled because Regex.Replace reads $ in a replacement as a group
        // reference.
        string new_state = JSConvert.ToString(a_new_state, true).Replace("$", "$$");
        // The names are matched literally, so characters such as ( . + $ keep no regex meaning.
        string reg_pattern = Regex.Escape(reg);
        string old_state_pattern = Regex.Escape(old_state);
        Regex re;
        
        // handles basic scripting
        re = new Regex("SetParam\\s*\\(\\s*\"%pr\\(" + reg_pattern + "\\)%\"\\s*,\\s*\"" + old_state_pattern + "\"", options);
        // The match ends at the old state's closing quote, so a closing parenthesis or further
        // arguments after it are kept; any whitespace inside is dropped in the rewrite.
        script_text = re.Replace(JSConvert.ToString(script_text, true), "SetParam(\"%pr(" + reg + ")%\",\"" + new_state + "\"");
        
        //handles old extended syntax
        re = new Regex("SetParam\\s*\\(\\s*\"" + reg_pattern + "\"\\s*,\\s*\"" + old_state_pattern + "\"", options);
        // The plain-name form is rewritten into the %pr(reg)% form, so after this step both
        // spellings of SetParam look alike.
        script_text = re.Replace(JSConvert.ToString(script_text, true), "SetParam(\"%pr(" + reg + ")%\",\"" + new_state + "\"");
    
        // extended syntax
        re = new Regex("GetParam\\s*\\(\\s*\"%pr\\(" + reg_pattern + "\\)%\"\\s*\\)\\s*==\\s*\"" + old_state_pattern + "\"", options);
        // Comparisons of GetParam against the old state, with == and != and both name spellings,
        // are rewritten to compare against the new state.
        script_text = re.Replace(JSConvert.ToString(script_text, true), "GetParam(\"%pr(" + reg + ")%\") == \"" + new_state + "\"");
    
        re = new Regex("GetParam\\s*\\(\\s*\"%pr\\(" + reg_pattern + "\\)%\"\\s*\\)\\s*\\!=\\s*\"" + old_state_pattern + "\"", options);
        script_text = re.Replace(JSConvert.ToString(script_text, true), "GetParam(\"%pr(" + reg + ")%\") != \"" + new_state + "\"");
    
        re = new Regex("GetParam\\s*\\(\\s*\"" + reg_pattern + "\"\\s*\\)\\s*==\\s*\"" + old_state_pattern + "\"", options);
        script_text = re.Replace(JSConvert.ToString(script_text, true), "GetParam(\"%pr(" + reg + ")%\") == \"" + new_state + "\"");
        
        re = new Regex("GetParam\\s*\\(\\s*\"" + reg_pattern + "\"\\s*\\)\\s*!=\\s*\"" + old_state_pattern + "\"", options);
        script_text = re.Replace(JSConvert.ToString(script_text, true), "GetParam(\"%pr(" + reg + ")%\") != \"" + new_state + "\"");
    
        // simple syntax
        if (!Equality.JScriptEquals(a_old_state, "ON") && !Equality.JScriptEquals(a_old_state, "OFF"))
        {
            re = new Regex("\"" + old_state_pattern + "\"", options);
            script_text = re.Replace(JSConvert.ToString(script_text, true), "\"" + new_state + "\"");
        }
    }
    
    return all_values_replaced;
}

public virtual double add_group_state_value(object a_group, object a_state, object a_value)
{
    // The length is read once. When a_state is absent, the loop ends with index equal to that
    // length, so the writes below append. Example: names [A,C] and state X give index 2. The
    // return value is the state's index.
    object num_states = get_member(get_member(a_group, "state_names"), "length");
    double index;
    
    for (index = 0; Relational.JScriptCompare(index, num_states) < 0; index++)
    {
        if (Equality.JScriptEquals(item_of(get_member(a_group, "state_names"), index), a_state))
        {
            break;
        }
    }
    
    // When a_state is found, these writes overwrite its existing value at that index instead of
    // adding a duplicate.
    set_item(get_member(a_group, "state_names"), index, a_state);
    set_item(get_member(a_group, "state_values"), index, a_value);
    
    return index;
}

/// <summary>
/// Changes an item only when its value_type is 1, its code equals a_reg and its value equals
/// a_old_state. Every frame and item is visited, so all matches are replaced, unlike the
/// single-match loop in replace_state.
/// </summary>
public virtual void replace_group_state_in_frame_list(object a_frame_list, object a_reg, object a_old_state, object a_new_state)
{
    object num_frames = get_member(a_frame_list, "length");
    double frame_num;
    
    for (frame_num = 0; Relational.JScriptCompare(frame_num, num_frames) < 0; frame_num++)
    {
        object num_items = get_member(get_member(item_of(a_frame_list, frame_num), "items_list"), "length");
        double item_num;
        
        for (item_num = 0; Relational.JScriptCompare(item_num, num_items) < 0; item_num++)
        {
            if (Equality.JScriptEquals(get_member(item_of(get_member(item_of(a_frame_list, frame_num), "items_list"), item_num), "value_type"), 1))
            {
                if (Equality.JScriptEquals(get_member(item_of(get_member(item_of(a_frame_list, frame_num), "items_list"), item_num), "code"), a_reg))
                {
                    if (Equality.JScriptEquals(get_member(item_of(get_member(item_of(a_frame_list, frame_num), "items_list"), item_num), "value"), a_old_state))
                    {
                        set_member(item_of(get_member(item_of(a_frame_list, frame_num), "items_list"), item_num), "value", a_new_state);
                    }
                }
            }
        }
    }
}

private VsaEngine get_engine()
{
    // Gets the engine through the INeedEngine interface that this class implements; the
    // late-binding helpers below need it.
    return ((INeedEngine)this).GetEngine();
}

private object get_member(object a_object, string a_name)
{
    LateBinding binding = new LateBinding(a_name);
    // JSConvert.ToObject wraps primitive values so late binding can find members on them, such as
    // length on a string.
    binding.obj = JSConvert.ToObject(a_object, get_engine());
    return binding.GetNonMissingValue();
}

private void set_member(object a_object, string a_name, object a_value)
{
    LateBinding binding = new LateBinding(a_name);
    binding.obj = JSConvert.ToObject(a_object, get_engine());
    binding.SetValue(a_value);
}

private object call_member(object a_object, string a_name, params object[] a_args)
{
    LateBinding binding = new LateBinding(a_name);
    binding.obj = JSConvert.ToObject(a_object, get_engine());
    // Calls the named member as a method on the object, for example Contains or splice, passing
    // a_args.
    return binding.Call(a_args, false, false, get_engine());
}

private object call_value(object a_function, object a_arg)
{
    // Applies a_function to a_arg in call form, with brackets false; this is how param_list is
    // looked up by name above.
    return LateBinding.CallValue(this, a_function, new object[] { a_arg }, false, false, get_engine());
}

private object item_of(object a_list, object a_index)
{
    // Same lookup in bracket form, a_list[a_index], used for array elements.
    return LateBinding.CallValue(this, a_list, new object[] { a_index }, false, true, get_engine());
}

private void set_item(object a_list, object a_index, object a_value)
{
    // Assigns a_list[a_index]. An index equal to the array length extends it, which
    // add_group_state_value relies on.
    LateBinding.SetIndexedPropertyValueStatic(a_list, new object[] { a_index }, a_value);
}
}
}
