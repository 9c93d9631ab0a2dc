/*
 * Renames the DV parameter to PM throughout the loaded option-file model. This covers item codes,
 * typed values, link keys, quoted references in the script text and the DV parameter entry itself.
 * load_config_3005 runs the 3003 configuration loader, then reads the separator and trim-space
 * settings. remove_param passes every command's frames, and the frames of each STRUCT parameter,
 * to remove_param_in_frame_list, then drops the entry from param_list.
 */
using System;
using Microsoft.JScript;
using System.Windows.Forms;

namespace OptfileConverter3018 {
 public partial class OptfileObject {

   public virtual bool remove_DV() {
     dynamic frames;
     int frame_index, item_index;
     // Only command frames are walked here; unlike remove_param, STRUCT parameters in param_list
     // are not scanned.
     foreach (var command in ((dynamic)this.block_list).Values) {
       frames = command.frames_list;
       for (frame_index = 0; frame_index < frames.length; frame_index++) {
         for (item_index = 0; item_index < frames[frame_index].items_list.length; item_index++) {
           dynamic item = frames[frame_index].items_list[item_index];
           if (Equality.JScriptEquals(item.code, "DV")) {
             item.code = "PM";
           }
           // When value_type is 2 or 4 and the value is "DV", value_type is set to 0 but the value
           // text stays "DV".
           if ((Equality.JScriptEquals(item.value_type, 2) || Equality.JScriptEquals(item.value_type, 4)) && Equality.JScriptEquals(item.value, "DV")) {
             item.value_type = 0;
           }

           // If a PM link already exists it is kept, so the DV target never overrides it; the DV
           // key is removed either way.
           if (item.links.Contains("DV")) {
             if (!item.links.Contains("PM")) {
               item.links.Add("PM", item.links["DV"]);
             }
             item.links.Remove("DV");
           }
         }
       }

      }
     // Every quoted "DV" and "%pr(DV)%" ends up as "%pr(PM)%".
     this.script_text = Microsoft.JScript.Convert.ToString(this.script_text, true).Replace("\"DV\"", "\"%pr(PM)%\"");
     this.script_text = Microsoft.JScript.Convert.ToString(this.script_text, true).Replace("\"%pr(DV)%\"", "\"%pr(PM)%\"");
     ((dynamic)this.param_list).Remove("DV");
     return true;
   }

   public virtual bool load_config_3005(Object a_model_root) {
     bool result;    
     result = true;
     Object element;

     element = ((dynamic)a_model_root).SelectSingleNode("/pmp:option-file/pmp:configuration", OptfileObject.NamespaceManager);
     // A missing configuration node makes the result false and skips load_config_3003, but the
     // separator and trim-space lookups below still run.
     if (Equality.JScriptEquals(element, System.DBNull.Value)) {
       result = false;
     }
     if (result == true) {
       result = this.load_config_3003(a_model_root);
     }

     element = ((dynamic)a_model_root).SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-separator", OptfileObject.NamespaceManager);
     if (!Equality.JScriptEquals(element, System.DBNull.Value)) {
         this.config_separator = ((dynamic)element).GetAttribute("value");
     }

     element = ((dynamic)a_model_root).SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-trim-spaces", OptfileObject.NamespaceManager);
     if (!Equality.JScriptEquals(element, System.DBNull.Value)) {
         // The attribute text is stored unconverted, as GetAttribute returns it.
         this.config_trim_spaces = ((dynamic)element).GetAttribute("value");
     }

     return result;
   }

   public virtual bool remove_param(Object a_reg) {
    foreach (var item in ((dynamic)this.block_list).Values) {
       this.remove_param_in_frame_list(item.frames_list, a_reg);
    }
    foreach (var item in ((dynamic)this.param_list).Values) {
       if (Equality.JScriptEquals(item.type, "STRUCT")) {
         this.remove_param_in_frame_list(item.frames_list, a_reg);
       }
    }
    if (((dynamic)this.param_list).Contains(a_reg)) {
      ((dynamic)this.param_list).Remove(a_reg);
    }
     // The result is true whether or not a_reg was present.
     return true;
   }
 }
}
