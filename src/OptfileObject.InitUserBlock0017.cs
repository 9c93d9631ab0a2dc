using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace OptfileConverter3018
{
  public partial class OptfileObject
  {
    // this reads the initialization values of the user variables
    // from the model file into the optfile data structures
    public virtual bool load_init_0017( object a_model_root ) {

      bool status = true ;

      dynamic init_nodes = ((dynamic) a_model_root).SelectSingleNode( "/xsl:stylesheet/xsl:template[@name = \"InitVariables\"]", NamespaceManager ) ;

      // check if the init template could be loaded
      if( init_nodes == null ) { status = false ; }

      // Status is false only when the template is missing; the loop then never runs and false is
      // returned.
      for( int i = 0 ; status && i < init_nodes.ChildNodes.Count ; i ++ ) {

        // Only xsl:if children carry init values; the test is read from the first attribute, so
        // attribute order matters.
        if( init_nodes.ChildNodes[ i ].Name == "xsl:if" ) {
          // we found an if node, lets get its test
          dynamic if_test = init_nodes.ChildNodes[ i ].Attributes[ 0 ].Value ;

          // skip any if-tests that are not of a certain pattern
          dynamic test_match = StaticObject.PmpCorePutBstrToPattern.Match( if_test ) ;
          // The four patterns are tried in order and the first success wins, so each must put key,
          // value and mode in groups 1 to 3.
          if( !test_match.Success ) { test_match = StaticObject.PmpCorePutIntToPattern.Match( if_test ) ; }
          if( !test_match.Success ) { test_match = StaticObject.PmpCorePutValueToPattern.Match( if_test ) ; }
          if( !test_match.Success ) { test_match = StaticObject.PmpCorePutValueToBacktickPattern.Match( if_test ) ; }
          if( !test_match.Success ) { continue ; }

          // extract the variable name and value
          dynamic test_key = test_match.Groups[ 1 ].Value ;
          dynamic test_event = test_match.Groups[ 2 ].Value ;
          dynamic test_category = test_match.Groups[ 3 ].Value ;

          // if the user list does not contain the key but the global command list does, we fetch the whole
          // command from the global list before continuing. otherwise the user command list will be overwritten during conversion.
          if( !((dynamic) param_list).Contains( test_key ) ) {

            // If neither list holds the key, the init value has no variable and is skipped.
            if( ((dynamic) s_global_data.param_list_std).Contains( test_key ) ) {

              ((dynamic) param_list).Add( test_key, ((dynamic) s_global_data.param_list_std)[ test_key ].copy() ) ;
            } else { continue ; }
          }

          ((dynamic) param_list)[ test_key ].state = System.Convert.ToInt32( ((dynamic) param_list)[ test_key ].state ) | ParamObject.PFLAG_INIT ;

          // store the initial data values to the variables

          ((dynamic) param_list)[ test_key ].init_data = test_event ;

          ((dynamic) param_list)[ test_key ].init_mode = test_category ;

        }

      } // load all variable values

      return status ;

    }

    // this reads the user blocks
    // from the model file into the optfile data structures
    public virtual bool load_user_block_0017( object a_model_root ) {

      bool status = true ;

      dynamic block_nodes = ((dynamic) a_model_root).SelectNodes( "/xsl:stylesheet/oe:config/oe:blocks/oe:block", NamespaceManager ) ;

      // check if the user block list could be loaded
      if( block_nodes == null ) { status = false ; }

      // A duplicate reg key in the file overwrites the block loaded earlier.
      for( int i = 0 ; status && i < block_nodes.Count ; i ++ ) {

        dynamic block_name = block_nodes[ i ].GetAttribute( "name" ) ;
        // Only names matching PutValueToBacktickPattern are rewritten, keeping group 1 and passing group 2 through
        // correct_seq_0017; other names are stored as read.
        if( StaticObject.PutValueToBacktickPattern.Match( block_name ).Success ) { block_name = StaticObject.PutValueToBacktickPattern.Match( block_name ).Groups[ 1 ].Value + correct_seq_0017( StaticObject.PutValueToBacktickPattern.Match( block_name ).Groups[ 2 ].Value ) ; }

        dynamic block_key = block_nodes[ i ].GetAttribute( "reg" ) ;
        dynamic block_data = block_nodes[ i ].GetAttribute( "data" ) ;

        // A block without an oe:desc child ends up with an empty description rather than null.
        dynamic block_description = "" ;
        dynamic desc_node = block_nodes[ i ].SelectSingleNode( "./oe:desc", NamespaceManager ) ;
        if( desc_node != null ) { block_description = desc_node.InnerText ; }

        // An existing block keeps its other fields and only has name, description and frames
        // replaced; a new key gets a fresh command with an empty third argument and 0.
        if( ((dynamic) block_list).Contains( block_key ) ) {

          // store values in the block
          ((dynamic) block_list)[ block_key ].name = block_name.ToString() ;
          ((dynamic) block_list)[ block_key ].description = block_description.ToString() ;
          ((dynamic) block_list)[ block_key ].frames_list = create_frame_list_from_string_1700( block_data.ToString() ) ;
          ((dynamic) block_list)[ block_key ].rebuild() ;


        } else {

          // add a new command frame to the block
          ((dynamic) block_list).Add( block_key, create_command_from_string_1700( block_name, block_data, "", block_description, 0 ) ) ;

        }

        // Flag 4 is added only when the standard block exists and its own state lacks bit 1;
        // blocks absent from the standard list keep their state unchanged here.
        if( ((dynamic) s_global_data.block_list_std).Contains( block_key ) && ( ( System.Convert.ToInt32( ((dynamic) s_global_data.block_list_std)[ block_key ].state ) & CommandObject.CFLAG_USER ) != CommandObject.CFLAG_USER ) ) { ((dynamic) block_list)[ block_key ].state = System.Convert.ToInt32( ((dynamic) block_list)[ block_key ].state ) | CommandObject.CFLAG_DISALLOWED ; }

      } // load block list

      return status ;
    }

    // The sequence part of a user block name is kept as it is read.
    public virtual string correct_seq_0017( object a_seq ) {
      return a_seq.ToString() ;
    }
  }
}
