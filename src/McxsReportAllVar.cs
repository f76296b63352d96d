using System;

namespace MCXShape
{
    /// <summary>
    /// One row of the variable list report: label, description, min, max, read/write, unit and
    /// Modbus address, all as text.
    /// </summary>
    public class McxsReportAllVar
    {
        public string Label { get; set; }
        public string Description { get; set; }
        public string Min { get; set; }
        public string Max { get; set; }
        public string RW { get; set; }
        public string Unit { get; set; }
        public string Address { get; set; }

        public McxsReportAllVar(string label, string description, string min, string max, string rw, string unit, string address)
        {
            Label = label;
            Description = description;
            Min = min;
            Max = max;
            RW = rw;
            Unit = unit;
            Address = address;
        }
    }
}
