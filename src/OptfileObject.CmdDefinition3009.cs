/*
 * Rebuilds a list of command frames from an XML command definition. Any existing contents of the
 * frame list are cleared first. Each pmp:block element becomes one CommandFrameObject, and its
 * child elements fill that frame's description and its ordered item list. The member
 * NamespaceManager resolves the pmp prefix in every query. The member param_replacements swaps
 * parameter codes, and some values, for their mapped equivalents before items are stored.
 */
using System;
using System.Windows.Forms;
using Microsoft.JScript;

namespace OptfileConverter3018
{
    public partial class OptfileObject
    {
        public virtual void load_cmd_definition_3009( object a_frame_list , object a_definition_root )
        {
            {
                
                dynamic dfn_blocks;
                int block_index;
                CommandFrameObject frame;
                dynamic dfn_items;
                int item_index;
                dynamic dfn_item;
                CommandItemObject cmd_item;
                dynamic links;
                int link_index;
                dfn_blocks = ((dynamic)a_definition_root).SelectNodes("pmp:block", NamespaceManager);
                ((dynamic)a_frame_list).length = 0;
                block_index = 0;
                while ( block_index < dfn_blocks.Count )
                {
                    frame = new CommandFrameObject();
                    // ChildNodes covers every child node of the block. Nodes with other names
                    // still get a CommandItemObject and have their links read, but they never
                    // reach the frame.
                    dfn_items = dfn_blocks[block_index].ChildNodes;
                    item_index = 0;
                    while ( item_index < dfn_items.Count )
                    {
                        dfn_item = dfn_items[item_index];
                        cmd_item = new CommandItemObject();
                        // The description is stored on the frame itself, not as an item. If there
                        // are several descriptions, the last one wins.
                        if ( dfn_item.Name == "pmp:description" )
                        {
                            frame.description = dfn_item.InnerText;
                        }
                        else if ( dfn_item.Name == "pmp:cmd-item-param" )
                        {
                            cmd_item.type = CommandItemObject.CIT_PARAM;
                            var id = dfn_item.GetAttribute("id");
                            cmd_item.code = id.ToString();
                            // The id is swapped for its mapped code only when param_replacements
                            // holds it as a key; otherwise the original id stays.
                            if ( ((dynamic)param_replacements).Contains( cmd_item.code )) {
                                    cmd_item.code = ((dynamic)param_replacements)[ cmd_item.code ];
                                }
                            var outputToTape = dfn_item.GetAttribute("outputToTape");
                            // An absent attribute reads as an empty string, and here it is stored
                            // as -1. A non-numeric value makes Convert.ToInt32 throw, which aborts
                            // the whole load.
                            if ( outputToTape == "" )
                            {
                                cmd_item.output_to_tape = -1;
                            }
                            else
                            {
                                cmd_item.output_to_tape = System.Convert.ToInt32(outputToTape);
                            }
                            var dependency = dfn_item.GetAttribute("dependency");
                            if ( dependency == "" )
                            {
                                cmd_item.dependency = -1;
                            }
                            else
                            {
                                cmd_item.dependency = System.Convert.ToInt32(dependency);
                            }
                            var outputNext = dfn_item.GetAttribute("outputNext");
                            // Unlike outputToTape and dependency, a missing outputNext, global or
                            // longBlock leaves the item's own initial value in place.
                            if ( outputNext != "" ) {
                                    cmd_item.output_next = System.Convert.ToInt32(outputNext);
                                }
                            var global = dfn_item.GetAttribute("global");
                            if ( global != "" ) {
                                    cmd_item.@global = System.Convert.ToInt32(global);
                                }
                            var longBlock = dfn_item.GetAttribute("longBlock");
                            if ( longBlock != "" ) {
                                    cmd_item.long_block = System.Convert.ToInt32(longBlock);
                                }
                            var dfn_value = dfn_item.SelectSingleNode("./pmp:item-value", NamespaceManager);
                            if ( dfn_value != null ) {
                                    cmd_item.value_type = System.Convert.ToInt32(dfn_value.GetAttribute("type"));
                                    cmd_item.value = StaticObject.subst2symbols(dfn_value.InnerText);
                                    // Only values of type 2 or 4 go through param_replacements.
                                    // For example, a type 4 value that matches a replacement key
                                    // is stored as the mapped code, while a type 1 value with the
                                    // same text stays as written.
                                    if ( (object.Equals(cmd_item.value_type, 2)) || (object.Equals(cmd_item.value_type, 4)) ) {
                                            if ( ((dynamic)param_replacements).Contains( cmd_item.value ))
                                            {
                                                cmd_item.value = ((dynamic)param_replacements)[ cmd_item.value ];
                                            }
                                        }
                                }
                            ArrayPrototype.push(frame.items_list, cmd_item);
                        }
                        else if ( dfn_item.Name == "pmp:cmd-item-struct" )
                        {
                            cmd_item.type = CommandItemObject.CIT_STRUCT;
                            cmd_item.code = dfn_item.GetAttribute("id");
                            ArrayPrototype.push(frame.items_list, cmd_item);
                        }
                        else if ( dfn_item.Name == "pmp:cmd-item-text" )
                        {
                            cmd_item.type = CommandItemObject.CIT_TEXT;
                            // Text items keep their initial dependency when the attribute is
                            // missing, where parameter items would get -1.
                            var dependency = dfn_item.GetAttribute("dependency");
                            if ( dependency != "" ) {
                                    cmd_item.dependency = System.Convert.ToInt32(dependency);
                                }
                            // Each text item needs a pmp:text child, because InnerText is read
                            // directly from the result of SelectSingleNode.
                            cmd_item.value = StaticObject.subst2symbols(dfn_item.SelectSingleNode("./pmp:text", NamespaceManager).InnerText);
                            ArrayPrototype.push(frame.items_list, cmd_item);
                        }
                        // Each link adds an entry keyed by its id, with its sign converted to an
                        // integer.
                        links = dfn_item.SelectNodes("pmp:item-links/pmp:item-link", NamespaceManager);
                        link_index = 0;
                        while ( link_index < links.Count )
                        {
                            ((dynamic)cmd_item.links).Add(links[link_index].GetAttribute("id"), System.Convert.ToInt32(links[link_index].GetAttribute("sign")));
                            link_index++;
                        }
                        item_index++;
                    }
                    // A frame is appended even if its block had no recognised children.
                    ArrayPrototype.push(a_frame_list, frame);
                    block_index++;
                }
                return ;
            }

        }


    }
}
