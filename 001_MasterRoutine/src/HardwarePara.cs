using System.Collections.Generic;

namespace MasterRoutine
{
    /// <summary>
    /// PLC write types of a hardware setting.
    /// </summary>
    public enum PLCWriteType
    {
        Coil,
        HoldRegisters,
        Discrete
    }

    /// <summary>
    /// One PLC write made when the line starts.
    /// </summary>
    public class HardwarePLCModel
    {
        public string Address { get; set; } = "";

        public PLCWriteType AddrType { get; set; }

        public string Value { get; set; } = "";

        public string Description { get; set; } = "";

        public override string ToString()
        {
            return $"{Address}({AddrType})={Value}";
        }
    }

    /// <summary>
    /// One IO board setting (register address and value) sent when the line starts.
    /// </summary>
    public class HardwareSBCModel
    {
        public byte Address { get; set; }

        public int Value { get; set; }

        public string Description { get; set; } = "";

        public override string ToString()
        {
            return $"{Address}={Value}";
        }
    }

    /// <summary>
    /// Hardware settings of one product, looked up by Name (the product ID).
    /// </summary>
    public class HardwarePara
    {
        public string Name { get; set; } = "";

        public string Data { get; set; } = "";

        public List<HardwarePLCModel> HardwarePLCData { get; set; } = new List<HardwarePLCModel>();

        public List<HardwareSBCModel> HardwareSBCData { get; set; } = new List<HardwareSBCModel>();

        public override string ToString()
        {
            return Name;
        }

        public static HardwarePara GetPresets(string name)
        {
            return new HardwarePara { Name = name, Data = name };
        }

        public static List<HardwarePara> GetPresetsList()
        {
            return new List<HardwarePara> { GetPresets("Default") };
        }
    }
}
