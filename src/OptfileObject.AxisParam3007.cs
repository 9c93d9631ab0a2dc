/*
 * Reads one axis parameter from an XML node into param_list, keyed by the node's id attribute. A
 * new entry is created only when that id is absent. The initial value, output state, format and
 * prefix are then written onto whichever entry holds the id. Any exception makes the method return
 * false.
 */
using System;
using System.Windows.Forms;

namespace OptfileConverter3018
{
	public partial class OptfileObject
	{
		//ファイル解析部

		public virtual bool load_axis_param_3007(object a_format, object a_node)
		{
			bool result = true;
			dynamic node = a_node;
			dynamic list = param_list;

			try{
				var id = node.GetAttribute("id");
				var prefix = StaticObject.subst2symbols( node.GetAttribute("prefix") );
				var axis = node.GetAttribute("axis"); //axis属性の文字列
				var wp_axis = node.GetAttribute("wp-axis"); //wp-axis属性の文字列

				var linear = node.GetAttribute("linear");
				var rotary = node.GetAttribute("rotary");
				// The type is "linear" whenever the linear attribute is non-empty; otherwise it is
				// "rotary", even if rotary is empty too.
				string type = (linear!="")?"linear":"rotary";
				var span = (type!="linear")?rotary:linear;

				object init_data = DBNull.Value;

				var outputted = node.GetAttribute("outputted"); //出力状態
				object axis_name = (node.GetAttribute("wp-axis")!="")?
					node.GetAttribute("wp-axis"):
					node.GetAttribute("axis");
				// A span that is empty or not an integer string (e.g. "1.5") throws here, so the
				// method returns false.
				double span_value = Convert.ToInt32((node.GetAttribute("linear")!="")?node.GetAttribute("linear"):node.GetAttribute("rotary"));

				var init_node = node.SelectSingleNode("./pmp:init-value", NamespaceManager);
				if( init_node != null && !(init_node is DBNull) ){
					// Only a CDATA first child counts as a value; an element with no children
					// gives none.
					if( init_node.ChildNodes.Item(0) != null && init_node.ChildNodes.Item(0).Name == "#cdata-section"){
						init_data= init_node.ChildNodes.Item(0).Value;
					}
				}

				//Description属性のノードを取得し、中身のnode_dataを取り出す。
				init_node = node.SelectSingleNode("./pmp:description", NamespaceManager);
				object description = ""; //description用変数
				if( init_node != null && !(init_node is DBNull) ){
					if( init_node.ChildNodes.Item(0) != null && init_node.ChildNodes.Item(0).Name == "#cdata-section"){
						description = init_node.ChildNodes.Item(0).Value;
					}
				}

				//まだ登録されていない場合
				if( !list.Contains(id) ){
					// For a duplicate id the existing entry keeps its original constructor values,
					// and only the fields set below change.
					list.Add(id, new ParamAxisObject(axis_name, type, span_value, wp_axis!="", description));
				}

				//因果関係を見るとinit_dataが更新されると、init_modeが更新されるっぽい
				if(init_data != DBNull.Value){
					// PFLAG_INIT marks that an initial value was read; other state bits are
					// preserved.
					list[id].state = Convert.ToInt32(list[id].state) | ParamObject.PFLAG_INIT;
					list[id].init_data = init_data;
					list[id].init_mode = outputted;
				}

				// Format and prefix are overwritten on every call, including for an id that is
				// already registered.
				list[id].format = a_format;
				list[id].prefix = prefix;
			}catch(Exception){
				return false;
			}
			return result;
		}
	}
}
