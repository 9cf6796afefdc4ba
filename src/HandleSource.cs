/*
 * Declares the contracts for source file readers and writers. Both expose CurrentCount and
 * MaxCount plus a Message text. A reader also gives its file type and name, and takes a file path
 * in Create and IsThis.
 */
using System.Xml.Serialization;
using De.Selmerex.Help;

namespace De.Selmerex.Source
{
    /// <summary>
    /// I_FileReader interface
    /// </summary>
    public interface I_FileReader
    {
        string FileType { get; }
        string  Name { get; }
        string Message {get;}
        void ShowProperties(object aFormObject, HelpSettings aHelpSettings);
        void Create(string aFile);
        bool IsThis(string aFile);
        long MaxCount {get;}
        long CurrentCount {get;}
    }

    /// <summary>
    /// I_FileWriter
    /// </summary>
    public interface I_FileWriter
    {
        void Save();
        long CurrentCount{get;}
        long MaxCount {get;}
        string Message {get;}
        bool Saved {get;}
    }
}
