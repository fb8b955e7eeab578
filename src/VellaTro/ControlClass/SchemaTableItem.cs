/*
 * Read-only value holders: one pairs a schema with a table name, and the other carries an object
 * name, each set once through its constructor.
 */
using System;

namespace VellaTro.ControlClass
{
    public class SchemaTableItem
     {
        private String _Schema;
        private String _TableName;

        public SchemaTableItem(String Schema, String TableName)
         {
            _Schema = Schema;
            _TableName = TableName;
        }

        public string Schema
         {
            get
             {
                return _Schema;
            }
        }
        public string TableName
         {
            get
             {
                return _TableName;
            }
        }
    }

    /// <summary>
    /// Holds one name, with no schema attached.
    /// </summary>
    public class ObjectItem
     {
        private String _ObjectName;

        public ObjectItem(String ObjectName)
         {
            _ObjectName = ObjectName;
        }

        public string ObjectName
         {
            get
             {
                return _ObjectName;
            }
        }
    }
}
