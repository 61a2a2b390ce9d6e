using Autodesk.AutoCAD.DatabaseServices;

namespace Pipes
{
    /// <summary>
    /// Only a holder for nested data classes, which other files reach through using static.
    /// </summary>
    public class MyClass
    {
        public MyClass() { }
        /// <summary>
        /// One row of the pipes sheet. Numbers are 0 and Alig is null when their cells are empty.
        /// </summary>
        public class ExcelDataPipes
        {
            //Alig - Nombre de la alineación
            public string Alig { get; set; }
            //Diameter
            public double Diameter { get; set; }
            //Inicio del pk
            public double PkStart { get; set; }
            //Final del pk
            public double PkEnd { get; set; }

        }
        /// <summary>
        /// Clase que recoge la información para el checkbox
        /// </summary>
        public class AligListItem
        {
            /// <summary>
            /// Bound to the grid's check box; the import reads it to pick alignments.
            /// </summary>
            public bool check { get; set; }
            public string name { get; set; }

        }

        /// <summary>
        /// Clase que recoge la información con todos los datos para ser utilizados para la importación
        /// </summary>
        public class AlignCollection
        {
            //Nombre de la alineación
            public string name { get; set; }
            //ObjectId de la alineación
            public ObjectId alignID { get; set; }
            //ObjectID del Profile View
            public ObjectId profViewID { get; set; }
            //Superficie donde se colocara la tubería según seleleccion del usuario
            public ObjectId surfaceProfileId { get; set; }
            //Pasante donde estan los datos enviados por el sistema
            public ObjectId rasanteId { get; set; }
            //Polilinea paralela a la rasante para poder cambiar el Offset
            public ObjectId polyAuxId { get; set; }
            //Id de la tubería de presión
            public ObjectId pressurePipeId { get; set; }
        }

        /// <summary>
        /// Clase para utilizar los datos en el combobox.
        /// </summary>
        public class ComboBoxItems
        {
            /// <summary>
            /// Only Name goes into the combo boxes and the saved settings, because an ObjectId is
            /// valid only within one drawing session.
            /// </summary>
            public ObjectId Id { get; set; }
            public string Name { get; set; }
        }

        /// <summary>
        /// One row of the accessories sheet, with up to three material and diameter slots.
        /// </summary>
        public class ExcelDataAccessories
        {
            //ramal
            public string ramal { get; set; }
            //Pk
            public double pk { get; set; }
            //Tipo
            public string type { get; set; }
            //Material1
            public string material1 { get; set; }
            //Material2
            public string material2 { get; set; }
            //Material3
            public string material3 { get; set; }
            //Diameter1
            public double diameter1 { get; set; }
            //Diameter2
            public double diameter2 { get; set; }
            //Diameter3
            public double diameter3 { get; set; }
            
        }
    }
}
