/*
 * Registers four private message queues on the local machine when an installer tool runs this
 * assembly. The constructor builds one permission list and four queue installers, then adds them
 * as child installers so that install and uninstall cover all of them together.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.Messaging;

namespace VALRELIO.Runtime.Installer
{
    [RunInstaller(true)]
    public class MsmqInstaller : System.Configuration.Install.Installer
    {

        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Each field holds one queue installer, and each request queue has a partner whose path
        /// ends in "_reply".
        /// </summary>
        private MessageQueueInstaller valrelioInternalQueueInstaller, valrelioInternalReplyQueueInstaller, valrelioDataExchangeQueueInstaller, valrelioDataExchangeReplyQueueInstaller;
        /// <summary>
        /// Public constructor, which initializes the component by calling the InitializeComponent 
        /// method. 
        /// </summary>
        public MsmqInstaller()
        {
            // This call is required by the Visual Component Designer.
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// All four queues share one list object, so any change to it applies to every queue. The
        /// first two trustees may only write, and the last two get full control. Each queue gets
        /// priority 0 and unlimited queue and journal size.
        /// </summary>
        private void InitializeComponent()
        {
            System.Messaging.AccessControlList accessControlList2 = new System.Messaging.AccessControlList();
            System.Messaging.Trustee trustee1 = new System.Messaging.Trustee("everyone");
            System.Messaging.MessageQueueAccessControlEntry messageQueueAccessControlEntry1 = new System.Messaging.MessageQueueAccessControlEntry(trustee1, System.Messaging.MessageQueueAccessRights.WriteMessage);

            System.Messaging.Trustee trustee2 = new System.Messaging.Trustee("anonymous logon");
            System.Messaging.MessageQueueAccessControlEntry messageQueueAccessControlEntry2 = new System.Messaging.MessageQueueAccessControlEntry(trustee2, System.Messaging.MessageQueueAccessRights.WriteMessage);
            

            System.Messaging.Trustee trustee3 = new System.Messaging.Trustee("network service");
            System.Messaging.MessageQueueAccessControlEntry messageQueueAccessControlEntry3 = new System.Messaging.MessageQueueAccessControlEntry(trustee3, System.Messaging.MessageQueueAccessRights.FullControl);
            

            System.Messaging.Trustee trustee4 = new System.Messaging.Trustee("system");
            System.Messaging.MessageQueueAccessControlEntry messageQueueAccessControlEntry4 = new System.Messaging.MessageQueueAccessControlEntry(trustee4, System.Messaging.MessageQueueAccessRights.FullControl);



            accessControlList2.Add(messageQueueAccessControlEntry1);
            accessControlList2.Add(messageQueueAccessControlEntry2);
            accessControlList2.Add(messageQueueAccessControlEntry3);
            accessControlList2.Add(messageQueueAccessControlEntry4);


            this.valrelioInternalQueueInstaller = new MessageQueueInstaller();
            this.valrelioInternalReplyQueueInstaller = new MessageQueueInstaller();
            this.valrelioDataExchangeQueueInstaller = new MessageQueueInstaller();
            this.valrelioDataExchangeReplyQueueInstaller = new MessageQueueInstaller();



            this.valrelioInternalQueueInstaller.BasePriority = 0;
            this.valrelioInternalQueueInstaller.MaximumJournalSize = MessageQueue.InfiniteQueueSize;
            this.valrelioInternalQueueInstaller.MaximumQueueSize = MessageQueue.InfiniteQueueSize;
            this.valrelioInternalQueueInstaller.Path = ".\\Private$\\valrelioInnternalMessageQueue";
            this.valrelioInternalQueueInstaller.Permissions = accessControlList2;


            this.valrelioInternalReplyQueueInstaller.BasePriority = 0;
            this.valrelioInternalReplyQueueInstaller.MaximumJournalSize = MessageQueue.InfiniteQueueSize;
            this.valrelioInternalReplyQueueInstaller.MaximumQueueSize = MessageQueue.InfiniteQueueSize;
            this.valrelioInternalReplyQueueInstaller.Path = ".\\Private$\\valrelioInnternalMessageQueue_reply";
            this.valrelioInternalReplyQueueInstaller.Permissions = accessControlList2;

            


            this.valrelioDataExchangeQueueInstaller.BasePriority = 0;
            this.valrelioDataExchangeQueueInstaller.MaximumJournalSize = MessageQueue.InfiniteQueueSize;
            this.valrelioDataExchangeQueueInstaller.MaximumQueueSize = MessageQueue.InfiniteQueueSize;
            this.valrelioDataExchangeQueueInstaller.Path = ".\\Private$\\valrelioDataExchangeMessageQueue";
            this.valrelioDataExchangeQueueInstaller.Permissions = accessControlList2;


            this.valrelioDataExchangeReplyQueueInstaller.BasePriority = 0;
            this.valrelioDataExchangeReplyQueueInstaller.MaximumJournalSize = MessageQueue.InfiniteQueueSize;
            this.valrelioDataExchangeReplyQueueInstaller.MaximumQueueSize = MessageQueue.InfiniteQueueSize;
            this.valrelioDataExchangeReplyQueueInstaller.Path = ".\\Private$\\valrelioDataExchangeMessageQueue_reply";
            this.valrelioDataExchangeReplyQueueInstaller.Permissions = accessControlList2;


            //
            // Installers
            //
            this.Installers.AddRange(new System.Configuration.Install.Installer[] {
            this.valrelioInternalQueueInstaller,
            this.valrelioInternalReplyQueueInstaller,
            this.valrelioDataExchangeQueueInstaller,
            this.valrelioDataExchangeReplyQueueInstaller});
          


        }

        #endregion
    }
}
