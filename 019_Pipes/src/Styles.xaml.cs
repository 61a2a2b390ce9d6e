using System.Collections.Generic;
using System.Windows.Controls;
using static Pipes.MyClass;

namespace Pipes
{
    /// <summary>
    /// Lógica de interacción para Styles.xaml: the site, layers, styles and label sets that the
    /// import gives the alignments, profiles and profile views. Each box's Tag names its setting.
    /// </summary>
    public partial class Styles : System.Windows.Controls.UserControl
    {
        //Es init para que no entre en los eventos cuando se cargan los datos
        private bool inInitialize = false;

        public Styles()
        {
            InitializeComponent();

            inInitialize = true;
            InitCombo(alignSite, StylesOpt.GetSites());
            InitCombo(alignLayer, StylesOpt.GetLayers());
            InitCombo(alignStyle, StylesOpt.GetAlignmentStyles());
            InitCombo(alignLabel, StylesOpt.GetAlignmentLabels());
            InitCombo(profileSurfaceLayer, StylesOpt.GetLayers());
            InitCombo(profileSurfaceStyle, StylesOpt.GetProfileStyles());
            InitCombo(profileSurfaceLabel, StylesOpt.GetProfileLabels());
            InitCombo(profileRasanteLayer, StylesOpt.GetLayers());
            InitCombo(profileRasanteStyle, StylesOpt.GetProfileStyles());
            InitCombo(profileRasanteLabel, StylesOpt.GetProfileLabels());
            InitCombo(profileViewBand, StylesOpt.GetProfileViewBands());
            InitCombo(profileViewStyle, StylesOpt.GetProfileViewStyles());
            inInitialize = false;
        }

        /// <summary>
        /// Fills the box with the names and selects the saved one (the first when it isn't in the
        /// list); where nothing was saved yet, the first name is saved.
        /// </summary>
        private void InitCombo(ComboBox box, List<ComboBoxItems> items)
        {
            string setting = (string)box.Tag;
            box.Items.Clear();
            int j = 0;
            int index = 0;
            foreach (ComboBoxItems item in items)
            {
                if (j == 0 && (string)Properties.Settings.Default[setting] == "")
                {
                    Properties.Settings.Default[setting] = item.Name;
                    Properties.Settings.Default.Save();
                }

                box.Items.Add(item.Name);

                if (item.Name == (string)Properties.Settings.Default[setting])
                {
                    index = j;
                }
                j++;
            }
            box.SelectedIndex = index;
        }

        private void Style_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox box = (ComboBox)sender;
            string setting = (string)box.Tag;
            //Si esta con el init a false entra en este evento
            if ((!this.inInitialize || (string)Properties.Settings.Default[setting] == "") && box.SelectedValue != null)
            {
                //guardamos el valor en el archivo setting de esta libreria
                Properties.Settings.Default[setting] = box.SelectedValue.ToString();
                Properties.Settings.Default.Save();
            }
        }
    }
}
