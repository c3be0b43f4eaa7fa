/*
 * Describes a named configuration node with a value, key-value pairs and nested child nodes.
 */
using System.Collections.Generic;

namespace Syrenix.Biz.Config
{
    public interface IGrapeConfigurationElement
    {
        string Name { get; }
        IEnumerable<KeyValuePair<string, string>> Values { get; }
        IEnumerable<IGrapeConfigurationElement> Children { get; }
        string Value { get; }
    }
}
