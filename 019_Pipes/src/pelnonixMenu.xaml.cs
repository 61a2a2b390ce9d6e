using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using ClosedXML.Excel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using System.Windows;
using static Pipes.MyClass;
using System.Globalization;

namespace Pipes
{
    /// <summary>
    /// Lógica de interacción para pelnonixMenu.xaml
    /// </summary>
    public partial class pelnonixMenu : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Static, so the data outlives this control. Each list stays null until its file is
        /// loaded.
        /// </summary>
        public static List<ExcelDataPipes> excelInfo;
        public static List<ExcelDataAccessories> accessoriesInfo;
        //Listado de los nombres de las alineaciones del excel
        public static List<string> aligNames;
        //Listado de los alineaciones solo con nombre y sus ObjectIds en un mismo objecto
        public static List<AlignCollection> myAligns; 
        public static string name;

        //Lista con los nombres de las alineaciones seleecionadas
        public static List<string> selectAligNames;

        public pelnonixMenu()
        {
            InitializeComponent();
        }

        #region BUTTONS
        /// <summary>
        /// Loading a pipes file rebuilds the alignment grid and resets myAligns. Cancelling the
        /// dialog leaves everything as it was.
        /// </summary>
        private void AddFile_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // OPEN FILE DIALOG
            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
            if (openFileDialog.ShowDialog() == true)
            {
                //Mostramos por pantalla el fichero seleccionado
                this.labelFile.Content = "Arquivo: " + openFileDialog.FileName;
                //Recogemos el excel y aplicamos la funcion de obtener los tramos de tuberia
                ExcelData excelData = new ExcelData();
                try
                {
                    excelInfo = excelData.getPipesData(openFileDialog.FileName);
                }
                catch (System.Exception ex)
                {
                    System.Windows.MessageBox.Show(ex.Message, "Error");
                    return;
                }

                // One entry per distinct name from column 1. Rows with an empty first cell add a
                // single null, which Sort places first.
                aligNames = excelInfo.Select(x => x.Alig).Distinct().ToList();
                //Cargamos las alineaciones en el checkbox
                aligNames.Sort();
                List<MyClass.AligListItem> aligNamesItems = new List<MyClass.AligListItem>();

                // ItemsSource must be null before Items.Clear, because clearing Items while a
                // source is bound throws.
                this.aligListTable.ItemsSource = null;
                this.aligListTable.Items.Clear();
                foreach (var aligName in aligNames)
                {
                    //Si no es null y su nombre no contiene la palabra Ramal lo mostramos
                    if (aligName != null && !aligName.ToLower().Contains("Ramal ID".ToLower()))
                    {
                        MyClass.AligListItem aligListItem = new MyClass.AligListItem();
                        aligListItem.check = false;
                        aligListItem.name = aligName;
                        aligNamesItems.Add(aligListItem);

                    }
                }

                this.aligListTable.ItemsSource = aligNamesItems;
                //Reiniciamos la lista global de alineaciones
                myAligns = new List<AlignCollection>();
            }

        }
        #region ADD ACCESSORIES
        private void addAccessories_Click(object sender, RoutedEventArgs e)
        {
            // OPEN FILE DIALOG
            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
            if (openFileDialog.ShowDialog() == true)
            {
                //Mostramos por pantalla el fichero seleccionado
                this.labelAcessorios.Content = "Accesorios: " + openFileDialog.FileName;
                //Recogemos el excel y aplicamos la funcion de obtener los accesorios
                ExcelData excelData = new ExcelData();
                // Replaces the whole accessories list; this file is loaded on its own, separate
                // from the pipes file.
                try
                {
                    accessoriesInfo = excelData.getAccessoriesData(openFileDialog.FileName);
                }
                catch (System.Exception ex)
                {
                    System.Windows.MessageBox.Show(ex.Message, "Error");
                }

            }
        }
        #endregion

        private void import_Click(object sender, RoutedEventArgs e)
        {

            // Rebuilt on every click, so only the boxes ticked now count.
            selectAligNames = new List<string>();
            foreach (var item in aligListTable.Items)
            {
                // Grid items that are not AligListItem, such as the new-row placeholder, fail the
                // cast and are skipped.
                try
                {
                    AligListItem aligListItem = (AligListItem)item;
                    if (aligListItem.check)
                    {
                        selectAligNames.Add(aligListItem.name);
                    }
                }
                catch (System.Exception)
                {
                }
            }

            //Comprobamos que haya una alineación seleccionada, si no lanzamos error.
            if (selectAligNames.Count == 0)
            {
                string messageBoxText = "Primero tiene que seleccionar una alineación.";
                string caption = "No hay alineaciones";

                System.Windows.MessageBox.Show(messageBoxText, caption);

            }
            else
            {
                // Runs only when at least one alignment is ticked.
                Civil.CreatePressurePipes();
            }




        }
        
        #endregion
    }

    internal class ExcelData
    {
        private static double ReadDouble(IXLCell cell, NumberFormatInfo format)
        {
            if (cell.DataType == XLDataType.Number)
            {
                return cell.GetDouble();
            }
            return Convert.ToDouble(cell.GetString(), format);
        }

        // This method is responsible to implement the excel reading methods for the solution.
        public List<ExcelDataPipes> getPipesData(string path)
        {
            List<ExcelDataPipes> info = new List<ExcelDataPipes>();

            // Opening the excel file
            using (var workbook = new XLWorkbook(path))
            {
                // Getting the right worksheet
                var worksheet = workbook.Worksheet(1);
                // Comma is the decimal separator and dot the group separator, so "1.234,5" reads
                // as 1234.5. Text that is not a number throws and stops the whole read.
                NumberFormatInfo commaDecimalFormat = new NumberFormatInfo();
                commaDecimalFormat.NumberGroupSeparator = ".";
                commaDecimalFormat.NumberDecimalSeparator = ",";

                // RowsUsed skips blank rows, and the first used row is taken as the header.
                foreach (var row in worksheet.RowsUsed().Skip(1)) // Skipping the first row with the headers
                {

                    // Every used row gives one entry, even when all the cells read here are empty.
                    // Empty cells leave numbers at 0 and Alig null.
                    var excelStruct = new ExcelDataPipes(); //Estructura para recoger los datos del excel

                    //Alig - Nombre de la alineación
                    if (!row.Cell(1).IsEmpty())
                    {
                        excelStruct.Alig = row.Cell(1).GetString();
                    }
                    //Diameter: Diametro de las piezas
                    if (!row.Cell(2).IsEmpty())
                    {
                        excelStruct.Diameter = ReadDouble(row.Cell(2), commaDecimalFormat);
                    }
                    //Inicio del pk
                    if (!row.Cell(3).IsEmpty())
                    {
                        excelStruct.PkStart = ReadDouble(row.Cell(3), commaDecimalFormat);
                    }
                    //Final del pk
                    if (!row.Cell(8).IsEmpty())
                    {
                        // The pk end is read from column 8; columns 4 to 7 are not read.
                        excelStruct.PkEnd = ReadDouble(row.Cell(8), commaDecimalFormat);
                    }

                    //Añadimos la estructura a la lista
                    info.Add(excelStruct);
                }
            }
            return info;
        }


        // This method is responsible to implement the excel reading methods for the solution.
        public List<ExcelDataAccessories> getAccessoriesData(string path)
        {
            List<ExcelDataAccessories> info = new List<ExcelDataAccessories>();

            // Opening the excel file
            using (var workbook = new XLWorkbook(path))
            {
                // Getting the right worksheet
                var worksheet = workbook.Worksheet(1);
                // Same number format as the pipes sheet: comma for decimals, dot for groups.
                NumberFormatInfo commaDecimalFormat = new NumberFormatInfo();
                commaDecimalFormat.NumberGroupSeparator = ".";
                commaDecimalFormat.NumberDecimalSeparator = ",";

                // Every used row after the header gives one entry. Empty cells leave numbers at 0
                // and strings null.
                foreach (var row in worksheet.RowsUsed().Skip(1)) // Skipping the first row with the headers
                {

                    var excelStruct = new ExcelDataAccessories(); //Estructura para recoger los datos del excel

                    //Pk: pk donde esta situado el acceorio
                    if (!row.Cell(5).IsEmpty())
                    {
                        // Fixed column positions: pk 5, type 6, materials 8 to 10, diameters 19 to
                        // 21, ramal 28.
                        excelStruct.pk = ReadDouble(row.Cell(5), commaDecimalFormat);
                    }
                    //Tipo de nodo
                    if (!row.Cell(6).IsEmpty())
                    {
                        excelStruct.type = row.Cell(6).GetString();
                    }
                    //Material de las piezas
                    if (!row.Cell(8).IsEmpty())
                    {
                        excelStruct.material1 = row.Cell(8).GetString();
                    }
                    //Material de las piezas
                    if (!row.Cell(9).IsEmpty())
                    {
                        excelStruct.material2 = row.Cell(9).GetString();
                    }
                    //Material de las piezas
                    if (!row.Cell(10).IsEmpty())
                    {
                        excelStruct.material3 = row.Cell(10).GetString();
                    }
                    //Diameter: Diametro de las piezas
                    if (!row.Cell(19).IsEmpty())
                    {
                        excelStruct.diameter1 = ReadDouble(row.Cell(19), commaDecimalFormat);
                    }
                    //Diameter: Diametro de las piezas
                    if (!row.Cell(20).IsEmpty())
                    {
                        excelStruct.diameter2 = ReadDouble(row.Cell(20), commaDecimalFormat);
                    }
                    //Diameter: Diametro de las piezas
                    if (!row.Cell(21).IsEmpty())
                    {
                        excelStruct.diameter3 = ReadDouble(row.Cell(21), commaDecimalFormat);
                    }
                    //Identificador del ramal al que esta conectado
                    if (!row.Cell(28).IsEmpty())
                    {
                        excelStruct.ramal = row.Cell(28).GetString();
                    }

                    //Añadimos la estructura a la lista
                    info.Add(excelStruct);
                }
            }
            return info;
        }
    }
}
