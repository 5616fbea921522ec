/*
 * Builds the SQL text for inserting one row into the senior hotspot guide table and wraps it in a
 * SQLite command bound to the caller's connection. Only the statement text is set here, so the
 * caller binds every named value before executing.
 */
using Editor.Domain;
using Editor.Domain.EditorDB;
using Editor.DalInterface;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using System.Data.Common;
using Pro.Common;

namespace Editor.DalSQLite.EditorDB
{
	public partial class DSeniorHotspotGuide : DBasic, ISeniorHotspotGuide
	{
        /// <summary>
        /// Returns a command with CommandText set and an empty parameter collection, so the caller
        /// must add all 20 @-named parameters before executing. Otherwise SQLite fails or stores
        /// nulls for the unbound names.
        /// </summary>
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            var sCmd = new StringBuilder();
            // Each fragment starts with a space so that adjacent appends never fuse two tokens
            // into one word.
            sCmd.Append(" INSERT           ");            
            // The table name comes from the domain type, so the target table follows that
            // constant.
            sCmd.Append(JW_SeniorHotspotGuide.TableName);  
            sCmd.Append(" (   ");
            sCmd.Append("   id                    ");
            sCmd.Append(" , pipehouse_quality     ");
            sCmd.Append(" , pipehouse_quality_remark");
            sCmd.Append(" , hotspot_guid          ");
            sCmd.Append(" , hotspot_guide         ");
            sCmd.Append(" , is_hidden             ");
            sCmd.Append(" , pipes_help_model_init ");
            sCmd.Append(" , pipehouse_area        ");
            sCmd.Append(" , pipehouse_material    ");
            sCmd.Append(" , pipehouse_contact     ");
            sCmd.Append(" , poi_basic_id          ");
            sCmd.Append(" , longitude             ");
            sCmd.Append(" , latitude              ");
            sCmd.Append(" , high                  ");
            sCmd.Append(" , state                 ");
            sCmd.Append(" , create_time           ");
            sCmd.Append(" , update_time           ");
            sCmd.Append(" , deleted_time		  ");
            sCmd.Append(" , deleted_time_unsynced	");
            sCmd.Append(" , create_time_unsynced	");
            sCmd.Append(" , update_time_unsynced	");
            sCmd.Append(" , state_unsynced        ");
            sCmd.Append(" ) ");
            // Values are matched to the column list by position. There are 22 columns and 22
            // values, so adding or reordering a column means changing both lists in the same
            // place.
            sCmd.Append(" VALUES ( ");
            sCmd.Append("   @id                   ");
            sCmd.Append(" , @pipehouse_quality    ");
            sCmd.Append(" , @pipehouse_quality_remark  ");
            sCmd.Append(" , @hotspot_guid          ");
            sCmd.Append(" , @hotspot_guide         ");
            sCmd.Append(" , @is_hidden             ");
            sCmd.Append(" , @pipes_help_model_init ");
            sCmd.Append(" , @pipehouse_area        ");
            sCmd.Append(" , @pipehouse_material    ");
            sCmd.Append(" , @pipehouse_contact     ");
            sCmd.Append(" , @poi_basic_id          ");
            sCmd.Append(" , @longitude             ");
            sCmd.Append(" , @latitude              ");
            sCmd.Append(" , @high                  ");
            sCmd.Append(" , @state                 ");
            sCmd.Append(" , @create_time           "); //create  
            sCmd.Append(" , @update_time           "); //update  
            // deleted_time is always inserted as SQL null, so a new row never starts out deleted.
            sCmd.Append(" , null                   ");
            // The literal null fills deleted_time_unsynced. The two sync time columns that follow
            // take caller-supplied values.
            sCmd.Append(" , null,@create_time_unsynced "); //create			  
            sCmd.Append(" ,@update_time_unsynced,@state_unsynced ");  //update		
            sCmd.Append(" ) ");

            // The command is created here with its connection set but no transaction attached.
            DbCommand oCmd = new SQLiteCommand();
            oCmd.Connection = aConn;
            oCmd.CommandText = sCmd.ToString();
            return oCmd;
        }

    }
}
