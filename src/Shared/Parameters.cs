using System.Collections.Generic;

namespace Bralerio.Shared.VMGold.NL
{
    /// <summary>
    /// Named values handed to the business layer; each key is bound as @Key in the SQL.
    /// </summary>
    public class Parameters : Dictionary<string, object>
    {
    }
}
