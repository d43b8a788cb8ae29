/*
 * Maps integer keys to strings, with all behavior taken from Dictionary.
 */
using System.Collections.Generic;

namespace XProtocol.SetupWindows
{
    public class ListValueItems : Dictionary<int, string>
    {
    }
}
