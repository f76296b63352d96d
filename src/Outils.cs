using System;
using System.Collections.Generic;
using MCXShape;

namespace Outils
{
    /// <summary>
    /// A text entry of the generated voice tables: the element it comes from, its voice number
    /// and its text in each project language.
    /// </summary>
    public class VoiceElem
    {
        public int RefID;
        public int VoiceID;
        public List<string> VoiceList = new List<string>();
    }

    /// <summary>
    /// The voice entry of an alarm, found by the alarm's variable name.
    /// </summary>
    public class AlarmVoiceElem
    {
        public string RefVariableName;
        public int VoiceID;
        public List<string> VoiceList = new List<string>();
    }

    /// <summary>
    /// A menu as written to the menu tables, with the range of its entries.
    /// </summary>
    public class MenuGroup
    {
        public int MenuID;
        public int ParentID;
        public string Label;
        public string Description;
        public byte Level;
        public int CodeID;
        public string CodeDefine;
        public string VariableName;
        public int StartIndex;
        public int EndIndex;
        public List<LanguageDescription> LanguageDescriptionList = new List<LanguageDescription>();
    }
}
