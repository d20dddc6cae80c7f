using System.Collections.Generic;

namespace dorledex.Core.Types
{
    /// <summary>The comma-separated items of a text, trimmed if asked.</summary>
    public class StringOrStringList : List<string>
    {
        public StringOrStringList(string text, bool trim)
        {
            foreach (string item in text.Split(','))
                Add(trim ? item.Trim() : item);
        }
    }
}
