using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Windows;
using Autodesk.AutoCAD.Windows.ToolPalette;
using System;
using System.Windows.Markup;
using P = Autodesk.AutoCAD.Windows.ToolPalette;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using System.Reflection;
using System.IO;
using System.Windows.Controls;

namespace Pipes
{
    public class Pipes : IExtensionApplication
    {
        //Creación del la paleta
        private static PaletteSet palette;
        static bool wasVisible = false;
        /// <summary>
        /// Runs when the add-in loads. The assembly locator only helps with assemblies requested
        /// after it is installed.
        /// </summary>
        public void Initialize()
        {
            RibbonMenu.NewMenu.AddMenu();
            //Buscamos el directorio donde se ha guardado la libreria.
            string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            //Llamada para guardar la ruta de la libreria, esto luego se usa para buscar los dll en el ejecutable.
            loc.InstallLocator(path);
        }

        public void Terminate()
        {
        }
        /// <summary>
        /// Comando que lanza la paleta de la libreria.
        /// </summary>
        [CommandMethod("showPallete")]
        public void showPallete()
        {
            if (palette != null)
            {
                palette.Visible = true;
                return;
            }
            //Instanciamos la paleta y le damos un nombre unico
            palette = new PaletteSet("Mirolor", "CMD_PALETTEs", new Guid("{D6F0974B-06CC-4EFD-AA14-7EC838C0BB02}"));
            // The palette set and its document handlers are built only on the first run of the
            // command.
            palette.Style = PaletteSetStyles.ShowPropertiesMenu | PaletteSetStyles.ShowAutoHideButton | PaletteSetStyles.ShowCloseButton;
            palette.Icon = System.Drawing.Icon.FromHandle(Properties.Resources.logo.GetHicon());
            var docs = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager;
            // When no document is current, the palette is hidden. Otherwise its last visibility is
            // restored.
            docs.DocumentBecameCurrent += (s, e) =>
            {
                palette.Visible = (e.Document == null) ? false : wasVisible;
            };
            docs.DocumentCreated += (s, e) =>
            {
                palette.Visible = wasVisible;
            };
            // Visibility is stored before a document loses focus or closes, so it can be restored
            // on the next one.
            docs.DocumentToBeDeactivated += (s, e) =>
            {
                wasVisible = palette.Visible;
            };
            docs.DocumentToBeDestroyed += (s, e) =>
            {
                wasVisible = palette.Visible;
                // The closing document is still counted, so 1 means the last document is closing.
                if (docs.Count == 1)
                {
                    palette.Visible = false;
                }
            };
            palette.Name = "Pelnonix";
            // Minimum and starting size are equal, so the palette cannot be made smaller than 400
            // by 660.
            palette.MinimumSize = new System.Drawing.Size(400, 660);
            palette.Size = new System.Drawing.Size(400, 660);
            palette.DockEnabled = DockSides.Left | DockSides.Right | DockSides.Top | DockSides.Bottom;

            // Users Control
            var hostF = new System.Windows.Forms.Integration.ElementHost();
            hostF.AutoSize = true;
            hostF.Dock = System.Windows.Forms.DockStyle.Fill;
            hostF.Child = new pelnonixMenu();
            palette.Add("Pelnonix", hostF);
            var hostF2 = new System.Windows.Forms.Integration.ElementHost();
            hostF2.AutoSize = true;
            hostF2.Dock = System.Windows.Forms.DockStyle.Fill;
            hostF2.Child = new Styles();
            palette.Add("Estilos", hostF2);
            var hostF3 = new System.Windows.Forms.Integration.ElementHost();
            hostF3.AutoSize = true;
            hostF3.Dock = System.Windows.Forms.DockStyle.Fill;
            // The Configs constructor reads the saved settings here, and may save defaults.
            hostF3.Child = new Configs();
            palette.Add("Ajustes", hostF3);
            palette.Visible = true;

        }

        /// <summary>
        /// Comando para sacar los marcos de visor de perfiles
        /// </summary>
        [CommandMethod("showFormCreateViewFrame")]
        public void showFormCreateViewFrame()
        {

            // Get the current document and database
            Document doc = Application.DocumentManager.MdiActiveDocument;

            try
            {
                // The trailing space acts as Enter. The command is queued to run after this one
                // ends, and any error is swallowed.
                doc.SendStringToExecute("CREATEVIEWFRAMES ", false, false, false);
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Comando para sacar las hojas de visor de perfiles.
        /// </summary>
        [CommandMethod("showFormCreateSheets")]
        public void showFormCreateSheets()
        {

            // Get the current document and database
            Document doc = Application.DocumentManager.MdiActiveDocument;

            try
            {
                doc.SendStringToExecute("CREATESHEETS ", false, false, false);
            }
            catch (System.Exception)
            {
            }
        }
        /// <summary>
        /// Static, so the locator and its resolve handler live for the whole session.
        /// </summary>
        private static Locator loc = new Locator();



    }
}
