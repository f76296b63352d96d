using System;
using System.Collections.Generic;

namespace MCXShape
{
    /// <summary>
    /// A controller model or expansion as Devices.ini describes it: its I/O counts, the types
    /// each analog channel may take and its memory sizes.
    /// </summary>
    public class DeviceSettings
    {
        public string Code;
        public string Description;
        public int AINumber;
        public int AONumber;
        public int DINumber;
        public int DONumber;
        public int PkFileMaxLength;
        public int E2Prom;
        public List<string> AIAvailableTypeList = new List<string>();
        public List<string> AOAvailableTypeList = new List<string>();
    }
}
