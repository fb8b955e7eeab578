/*
 * Holds one stored procedure parameter's name, data type name, output flag, null-value flag and
 * value as settable properties.
 */
using System;

namespace VellaTro.ControlClass
{
    public class StoredProcedureParameters
    {
        public string ParameterName { get; set; }
        public string DataType { get; set; }
        public Boolean IsOutput{get;set;}
        public Boolean UseNullValue{get;set;}
        public object Value { get; set; }
    }
}
