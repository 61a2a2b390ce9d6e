using Autodesk.AutoCAD.Runtime;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Text.RegularExpressions;
using static Pipes.MyClass;

namespace Pipes
{
    /// <summary>
    /// Lógica de interacción para Configs.xaml
    /// </summary>
    public partial class Configs : System.Windows.Controls.UserControl
    {
        //Es init para que no entre en los eventos cuando se cargan los datos
        private bool inInitialize = false;
        /// <summary>
        /// The flag is raised before any Init call because filling the boxes fires their change
        /// events. While it is up, those events do not overwrite saved settings, so it must stay up
        /// until the last Init has run.
        /// </summary>
        public Configs()
        {
            InitializeComponent();

            inInitialize = true;
            InitSurfaces();
            InitCatalog();
            InitCover();
            InitArcia();
            InitLongitud();

            inInitialize = false;
        }
        
        // We only want to allow numbers no other text. So we validate it with a regex
        private void NumberValidationTextBox(object sender, TextCompositionEventArgs e)
        {
            // Only the characters of this keystroke are checked. They may be digits with at most
            // one dot. Setting Handled to true drops them.
            Regex regex = new Regex("^[0-9]*(?:\\.[0-9]*)?$");
            e.Handled = !regex.IsMatch(e.Text);
        }

        #region SURFACES
        //Funcion que inicializa los combobox de la superficie
        public void InitSurfaces()
        {
            
            // Clearing first lets this run again without doubling the list.
            this.surface.Items.Clear();
            int j = 0;
            int indexSurface = 0;
            foreach (ComboBoxItems fs in StylesOpt.getSurfaces())
            {
                // When no surface was saved yet, the first one becomes the saved surface. After
                // that the setting is no longer empty, so only the first item can enter here.
                if(Properties.Settings.Default.surfaceRef == "")
                {
                    Properties.Settings.Default.surfaceRef = fs.Name;
                    Properties.Settings.Default.Save();
                }

                this.surface.Items.Add(fs.Name);

                if (fs.Name == Properties.Settings.Default.surfaceRef)
                {
                    indexSurface = j;
                }
                j++;
            }

            // Stays 0, the first surface, when the saved name is not in the list.
            this.surface.SelectedIndex = indexSurface;
            
        }
        #endregion

        #region CATALOG
        //Funcion que inicializa los combobox del catalog
        public void InitCatalog()
        {

            // Clearing first lets this run again without doubling the list.
            this.catalog.Items.Clear();
            int j = 0;
            int indexCatalog = 0;
            foreach (ComboBoxItems fs in StylesOpt.GetCatalog())
            {
                // When no catalog was saved yet, the first one becomes the saved catalog. Only the
                // first item can enter here.
                if (Properties.Settings.Default.catalog == "")
                {
                    Properties.Settings.Default.catalog = fs.Name;
                    Properties.Settings.Default.Save();
                }

                this.catalog.Items.Add(fs.Name);

                if (fs.Name == Properties.Settings.Default.catalog)
                {
                    indexCatalog = j;
                }
                j++;
            }

            // Stays 0, the first catalog, when the saved name is not in the list.
            this.catalog.SelectedIndex = indexCatalog;

        }

        #endregion

        #region COVER

        //Funcion que inicializa el campo del Cover
        public void InitCover()
        {

            this.cover.Text = Properties.Settings.Default.cover.ToString();

        }
        #endregion
        #region ARCIA

        //Funcion que inicializa el campo del Arcia
        public void InitArcia()
        {

            this.arcia.Text = Properties.Settings.Default.arcia.ToString();

        }
        #endregion

        #region EVENTOS

        /// <summary>
        /// During Init the value is still saved while the setting is empty; otherwise selections
        /// made by Init are ignored.
        /// </summary>
        private void surface_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //Si esta con el init a false entra en este evento
            if (!this.inInitialize || Properties.Settings.Default.surfaceRef == "")
            {
                //guardamos el valor en el archivo setting de esta libreria
                Properties.Settings.Default.surfaceRef = this.surface.SelectedValue.ToString();
                Properties.Settings.Default.Save();
            }
        }

        private void catalog_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //Si esta con el init a false entra en este evento
            if (!this.inInitialize || Properties.Settings.Default.catalog == "")
            {
                //guardamos el valor en el archivo setting de esta libreria
                Properties.Settings.Default.catalog = this.catalog.SelectedValue.ToString();
                Properties.Settings.Default.Save();
            }
        }
        /// <summary>
        /// Saved on every keystroke, so a partly typed value such as "1." is what is stored.
        /// </summary>
        private void cover_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (!this.inInitialize || Properties.Settings.Default.cover == "")
            {
                //guardamos el valor en el archivo setting de esta libreria
                Properties.Settings.Default.cover = this.cover.Text;
                Properties.Settings.Default.Save();
            }
        }
        private void arcia_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (!this.inInitialize || Properties.Settings.Default.arcia == "")
            {
                //guardamos el valor en el archivo setting de esta libreria
                Properties.Settings.Default.arcia = this.arcia.Text;
                Properties.Settings.Default.Save();
            }
        }

        #endregion

        #region LONGITUD
        //Funcion que inicializa el campo de la Longitud
        public void InitLongitud()
        {

            this.longitud.Text = Properties.Settings.Default.lengthTube.ToString();

        }

        /// <summary>
        /// Saved on every keystroke, like cover and arcia.
        /// </summary>
        private void longitud_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (!this.inInitialize || Properties.Settings.Default.lengthTube == "")
            {
                //guardamos el valor en el archivo setting de esta libreria
                Properties.Settings.Default.lengthTube = this.longitud.Text;
                Properties.Settings.Default.Save();
            }
        }

        #endregion
    }
}
