// Stand-in for the host framework's HsufContext: the handlers and the system dictionary that the host sets.
using System.Collections.Generic;
using System.IO;
using HSUF.Wpf.Core;
using HSUF.Wpf.Core.Sdk;

namespace HSUF.Framework
{
    public static class HsufContext
    {
        public static ApiHandler ApiHandler { get; set; }

        public static TcpApiHandler TcpApiHandler { get; set; }

        public static UfcDictionary UfcDic { get; set; }
    }

    /// <summary>
    /// The system dictionary, read from lines "entry,key,prompt".
    /// </summary>
    public class UfcDictionary
    {
        private readonly Dictionary<(string, string), string> _prompts = new Dictionary<(string, string), string>();

        public UfcDictionary(string path)
        {
            foreach (var line in File.ReadAllLines(path))
            {
                var parts = line.Split(',', 3);
                if (parts.Length == 3)
                    _prompts[(parts[0], parts[1])] = parts[2];
            }
        }

        public SysDictionary GetSysDictionaryByDictEntry(string dictEntry, string subEntry)
        {
            return new SysDictionary { DictPrompt = _prompts.TryGetValue((dictEntry, subEntry), out var prompt) ? prompt : string.Empty };
        }
    }

    public class SysDictionary
    {
        public string DictPrompt { get; set; }
    }
}
