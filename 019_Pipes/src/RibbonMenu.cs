/*
 * Builds a ribbon tab with one panel holding a large button for each row of the buttons table.
 * Each button's Name is a command name, and each button gets its own CommandHandler, which sends
 * that name to the active document. When the ribbon does not exist yet, AddMenu waits for
 * ComponentManager.ItemInitialized and builds the tab on the first event that finds the ribbon.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.Windows;
using System;

namespace RibbonMenu
{
    /// <summary>
    /// The plug-in's ribbon tab, with a button for each of its commands. Where the host's ribbon
    /// isn't built yet when the plug-in loads, the tab is added once it is.
    /// </summary>
    public class NewMenu
    {
        //Texto del botón y comando que lanza
        private static readonly string[,] buttons =
        {
            { "Paleta", "showPallete" },
            { "Marcos de vista", "showFormCreateViewFrame" },
            { "Hojas", "showFormCreateSheets" },
        };

        public static void AddMenu()
        {
            if (ComponentManager.Ribbon == null)
            {
                // Subscribes instead of building, because Ribbon.Tabs cannot be reached while
                // Ribbon is null.
                ComponentManager.ItemInitialized += ItemInitialized;
            }
            else
            {
                BuildTab();
            }
        }

        private static void ItemInitialized(object sender, RibbonItemEventArgs e)
        {
            if (ComponentManager.Ribbon != null)
            {
                // Unsubscribes before building so later item events do not add a second tab.
                ComponentManager.ItemInitialized -= ItemInitialized;
                BuildTab();
            }
        }

        private static void BuildTab()
        {
            RibbonTab tab = new RibbonTab();
            tab.Title = "Pelnonix";
            tab.Id = "PELNONIX_TAB";

            RibbonPanelSource source = new RibbonPanelSource();
            source.Title = "Tuberías";
            RibbonPanel panel = new RibbonPanel();
            panel.Source = source;
            tab.Panels.Add(panel);

            // GetLength(0) is the row count, so the three rows give three buttons: column 0 is the
            // label and column 1 is the command.
            for (int i = 0; i < buttons.GetLength(0); i++)
            {
                RibbonButton button = new RibbonButton();
                button.Text = buttons[i, 0];
                button.Name = buttons[i, 1];
                // Execute reads Name to find the command, so Name must hold the command text.
                button.Id = buttons[i, 1];
                button.ShowText = true;
                button.Size = RibbonItemSize.Large;
                button.CommandHandler = new CommandHandler();
                source.Items.Add(button);
            }
            ComponentManager.Ribbon.Tabs.Add(tab);
        }

        /// <summary>
        /// Queues the command that the pressed button names.
        /// </summary>
        private class CommandHandler : System.Windows.Input.ICommand
        {
            public event EventHandler CanExecuteChanged
            {
                add { }
                remove { }
            }

            public bool CanExecute(object parameter)
            {
                return true;
            }

            public void Execute(object parameter)
            {
                RibbonButton button = parameter as RibbonButton;
                if (button != null)
                {
                    // The trailing space ends the command input, as Enter would. The flags
                    // activate the document, leave inactive documents alone and do not echo the
                    // command.
                    Application.DocumentManager.MdiActiveDocument.SendStringToExecute(button.Name + " ", true, false, false);
                }
            }
        }
    }
}
