using System;
using System.Windows.Forms;

namespace CompressorData.Remote.UserControls
{
    /// <summary>
    /// Base of the setup controls of the connection types.
    /// </summary>
    public abstract class RemoteConnectionConfigControl : UserControl
    {
        #region Properties

        public abstract byte SlaveAddress { get; set; }

        #endregion Properties
    }

    /// <summary>
    /// Names a connection type's setup control and the keys of its name and description.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class RemoteCommunicationConfigAttribute : Attribute
    {
        public RemoteCommunicationConfigAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
        public string NameKey { get; set; }
        public string DescrptionKey { get; set; }
    }
}
