/*
 * Builds a simple send panel from a text file, one button per line, with a list box under the
 * buttons that shows Messages. Subclasses supply Connect and Send and add lines to Messages.
 */
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Controls;

namespace BASE.UNUIT.ProtocolFrame
{
    public abstract class UnitRemoteBase
    {
        protected string _namePortType, _deviceName;

        public ObservableCollection<string> Messages { get; } = new ObservableCollection<string>();

        /// <summary>
        /// Returns false and leaves the grid untouched if the file is missing. An empty file still
        /// adds a panel holding only the list box.
        /// </summary>
        public bool Initialize(string pathFileName, Grid gridController)
        {
            if (!File.Exists(pathFileName))
            {
                return false;
            }

            var panel = new StackPanel();
            foreach (string line in File.ReadAllLines(pathFileName))
            {
                var button = new Button { Content = line };
                // Each iteration captures its own line, so each button sends its own text.
                button.Click += (sender, e) => Send(line);
                panel.Children.Add(button);
            }

            panel.Children.Add(new ListBox { ItemsSource = Messages });
            gridController.Children.Add(panel);
            return true;
        }

        public abstract bool Connect(TargetDevice device);

        public abstract void Send(string message);
    }
}
