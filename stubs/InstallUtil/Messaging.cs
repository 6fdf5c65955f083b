// Stand-in for System.Messaging and the Message Queuing service: Mono's setters and AccessControlList.Add
// throw NotImplementedException, and MSMQ is Windows-only. A queue is one text file under the temp
// folder's msmq/ (the queue path with \ as folders) listing its properties and permission entries.
using System.Collections;
using System.Collections.Generic;
using System.Configuration.Install;
using System.IO;

namespace System.Messaging
{
    public class Trustee
    {
        public Trustee(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    /// <summary>
    /// Only two rights exist here, numbered 0 and 1 and written to the queue file by name, while
    /// the System.Messaging enum is a flags enum with many more rights.
    /// </summary>
    public enum MessageQueueAccessRights
    {
        FullControl,
        WriteMessage
    }

    public class MessageQueueAccessControlEntry
    {
        public MessageQueueAccessControlEntry(Trustee trustee, MessageQueueAccessRights rights)
        {
            Trustee = trustee;
            Rights = rights;
        }

        public Trustee Trustee { get; }

        public MessageQueueAccessRights Rights { get; }
    }

    public class AccessControlList : List<MessageQueueAccessControlEntry>
    {
    }

    public class MessageQueue
    {
        public static readonly long InfiniteQueueSize = uint.MaxValue;
    }

    public class MessageQueueInstaller : Installer
    {
        public short BasePriority { get; set; }

        public long MaximumJournalSize { get; set; }

        public long MaximumQueueSize { get; set; }

        public string Path { get; set; }

        public AccessControlList Permissions { get; set; }

        private string QueueFile => System.IO.Path.Combine(System.IO.Path.GetTempPath(), "msmq", Path.Replace('\\', System.IO.Path.DirectorySeparatorChar));

        public override void Install(IDictionary stateSaver)
        {
            Console.WriteLine("Creating message queue " + Path);
            var lines = new List<string> { "Path=" + Path, "BasePriority=" + BasePriority, "MaximumJournalSize=" + MaximumJournalSize, "MaximumQueueSize=" + MaximumQueueSize };
            Permissions.ForEach(entry => lines.Add("Permission=" + entry.Trustee.Name + ":" + entry.Rights));
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(QueueFile));
            File.WriteAllLines(QueueFile, lines);
        }

        public override void Uninstall(IDictionary savedState)
        {
            if (File.Exists(QueueFile))
                File.Delete(QueueFile);
        }
    }
}
