/*
 * Edits the option-file model held by OptfileObject through JScript late binding, with every
 * property read, comparison and call routed through the VsaEngine this object supplies. One method
 * clears every use of a_old_reg from the items of a frame list, another deletes a named state from
 * a group parameter's parallel name and value arrays, and a third adds a placeholder parameter to
 * param_list. Each method fetches the engine first, because everything after depends on it.
 */
using System;
using System.Windows.Forms;
using Microsoft.JScript;
using Microsoft.JScript.Vsa;
using Convert = Microsoft.JScript.Convert;
namespace OptfileConverter3018 {
	public partial class OptfileObject: INeedEngine {

		/// <summary>
		/// For every item in every frame's items_list, this removes an item whose code equals
		/// a_old_reg. It resets a value of type 2 or 4 that equals a_old_reg to value_type 0 and
		/// value "". It also drops a_old_reg from the item's links.
		/// </summary>
		public virtual void remove_param_in_frame_list(object a_frame_list, object a_old_reg) {
			VsaEngine engine = ((INeedEngine)this).GetEngine();
			Double frame_index;
			object item;
			// Length is read again on each pass, so the bound follows any change made inside the
			// loop.
			for (frame_index=0; new Relational((int)JSToken.LessThan).EvaluateRelational(frame_index, new LateBinding("length", Convert.ToObject(a_frame_list,engine)).GetNonMissingValue())<0; frame_index++) {
				// items_list is fetched from the frame again at every test, so the bound shrinks
				// by one after each splice.
				for (double item_index=0; new Relational((int)JSToken.LessThan).EvaluateRelational(item_index, new LateBinding("length", Convert.ToObject(
					new LateBinding("items_list", Convert.ToObject(
					LateBinding.CallValue(
					((IActivationObject)engine.ScriptObjectStackTop()).GetDefaultThisObject(),
					a_frame_list,
					new object[]{frame_index},
					false,
					true,
					engine)
					,engine)).GetNonMissingValue(),engine)).GetNonMissingValue())<0;
				item_index++) {
					item = new LateBinding("items_list", Convert.ToObject(
						LateBinding.CallValue(
						((IActivationObject)engine.ScriptObjectStackTop()).GetDefaultThisObject(),
						a_frame_list,
						new object[]{frame_index}
						,false,
						true,
						engine)
						,engine)).Call(new object[]{item_index},false,true,engine);
					// This is JScript == comparison, so values of different types are coerced
					// before they are compared.
					if (new Equality((int)JSToken.Equal).EvaluateEquality(new LateBinding("code", Convert.ToObject(item,engine)).GetNonMissingValue(), a_old_reg)) {
						new LateBinding("splice", Convert.ToObject(new LateBinding("items_list", Convert.ToObject(
							LateBinding.CallValue(
							((IActivationObject)engine.ScriptObjectStackTop()).GetDefaultThisObject()
							,a_frame_list,
							new object[]{frame_index},
							false,
							true,
							engine)
							,engine)).GetNonMissingValue(),engine)).Call(new object[]{item_index,1},false,false,engine);
						// Splice shifts later items down one slot. Stepping back makes the loop
						// increment land on the item that moved into this index; for example,
						// removing index 2 of five items moves the old index 3 to index 2, which
						// is examined next.
						item_index-=1;
					}
					if (
						new Equality((int)JSToken.Equal).EvaluateEquality(new LateBinding("value_type", Convert.ToObject(item,engine)).GetNonMissingValue(),2)
						|| new Equality((int)JSToken.Equal).EvaluateEquality(new LateBinding("value_type", Convert.ToObject(item,engine)).GetNonMissingValue(),4))
						if (new Equality((int)JSToken.Equal).EvaluateEquality(new LateBinding("value", Convert.ToObject(item,engine)).GetNonMissingValue(),a_old_reg)) {
							new LateBinding("value_type", Convert.ToObject(item,engine)).SetValue(0);
							new LateBinding("value", Convert.ToObject(item,engine)).SetValue("");
						}

					// Contains guards Remove, so Remove runs only when links holds a_old_reg.
					if (Convert.ToBoolean(new LateBinding("Contains", Convert.ToObject(new LateBinding("links", Convert.ToObject(item,engine)).GetNonMissingValue(),engine)).Call(new object[]{a_old_reg},false,false,engine),true)) {
						new LateBinding("Remove", Convert.ToObject(new LateBinding("links", Convert.ToObject(item,engine)).GetNonMissingValue(),engine)).Call(new object[]{a_old_reg},false,false,engine);
					}
				}
			}
		}

		/// <summary>
		/// Returns true when a_s_reg is not in param_list. Returns false when that parameter's type
		/// is neither GROUP nor UGROUP. For a group type it returns true whether or not a_s_state
		/// was found.
		/// </summary>
		public virtual bool remove_state(object a_s_reg, object a_s_state) {
			VsaEngine engine = ((INeedEngine)this).GetEngine();
			bool result;
			Double found_index;
			object param;
			double state_index;
			result=true;
			found_index=-1;
			if (Convert.ToBoolean(new LateBinding("Contains", Convert.ToObject(param_list,engine)).Call(new object[]{a_s_reg},false,false,engine),true) ) {
				param=LateBinding.CallValue(
				this,
				param_list,
				new object[]{a_s_reg},
				false,
				false,
				engine);
				result= new Equality((int)JSToken.Equal).EvaluateEquality(new LateBinding("type", Convert.ToObject(param,engine)).GetNonMissingValue(),"GROUP") || new Equality((int)JSToken.Equal).EvaluateEquality(new LateBinding("type", Convert.ToObject(param,engine)).GetNonMissingValue(),"UGROUP");
				// The loop runs only while result is true, so non-group parameters are never
				// searched.
				for (state_index=0; result && (new Relational((int)JSToken.LessThan).EvaluateRelational(state_index, new LateBinding("length", Convert.ToObject(new LateBinding("state_names", Convert.ToObject(param,engine)).GetNonMissingValue(),engine)).GetNonMissingValue())<0);state_index++) {
					if (new Equality((int)JSToken.Equal)
						.EvaluateEquality(new LateBinding("state_names", Convert.ToObject(param,engine))
						.Call(new object[]{state_index},false,true,engine),a_s_state)) {
						found_index=state_index;
						// Breaking leaves state_index equal to found_index, and the splices below
						// rely on that.
						break;
					}
				}
				if (found_index>=0) {
					// Both arrays are spliced at the same index, which keeps each state name
					// paired with its value.
					new LateBinding("splice", Convert.ToObject(new LateBinding("state_names", Convert.ToObject(param,engine)).GetNonMissingValue(),engine)).Call(new object[]{state_index,1},false,false,engine);
					new LateBinding("splice", Convert.ToObject(new LateBinding("state_values", Convert.ToObject(param,engine)).GetNonMissingValue(),engine)).Call(new object[]{state_index,1},false,false,engine);
				}
			}
			return result;
		}

		/// <summary>
		/// Builds a ParamObject of type "TLPARAM" and stores it in param_list under a_param; it
		/// always returns true.
		/// </summary>
		public virtual bool add_dummy_param(object a_param, object a_param_type) {
			VsaEngine engine = ((INeedEngine)this).GetEngine();
			LateBinding add = new LateBinding("Add", Convert.ToObject(param_list,engine));
			// The new object gets the same engine as this object before it is added.
			ParamObject param = new ParamObject(a_param,"TLPARAM",a_param_type,false,0,"");
			((INeedEngine)param).SetEngine(engine);
			add.Call(new object[]{a_param,param},false,false,engine);
			return true;
		}

	}
}
