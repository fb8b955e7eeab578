using System;

namespace VellaTro.ControlClass
{
    /// <summary>
    /// Common type of the Oracle object details shown in the property grid
    /// (AllTableViewObjectDetails and AllOtherObjectDetails). Callers read the
    /// properties through reflection, so the interface declares no members.
    /// </summary>
    public interface IObjectDetails
    {
    }
}
