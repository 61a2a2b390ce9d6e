/*
 * Streams points out of Leica PTS and PTX text files and records their count and bounding values.
 * Open reads a reference file whose first line names the point file, picks the format from that
 * file's extension, then makes one full pass through FirstPoint and NextPoint to fill the count
 * and min/max fields. NextPoint reads each scan's header through FindNextScan, which for PTX also
 * loads a 4x4 transform, then turns data lines into Points. These readers all share one
 * StreamReader position, the m_tokens buffer and the scan index and count. Open leaves the stream
 * at its end, so callers start with FirstPoint, which rewinds.
 */
using System;
using System.Runtime.InteropServices;

using AmberCore.IsdCodecAPI.Common;
using Autodesk.AutoCAD.Geometry;
using System.IO;
using System.Globalization;

namespace ObreRix
{
    /// <summary>
    /// Leica point file reader
    /// </summary>
    public class BelretecLeicaReader : IDisposable
    {
        /// <summary>
        /// point file types
        /// </summary>
        public enum FileType
        {
            kPTS,
            kPTX
        }

        /// <summary>
        /// constructor
        /// </summary>
        public BelretecLeicaReader()
        {
            m_isOpen = false;
            m_fileType = FileType.kPTS;
            m_nCurScanPoints = 0;
            // A -1 index paired with a zero scan count makes the first NextPoint read a scan
            // header before any data line.
            m_idxCurPoint = -1;
            m_numOfPoints = 0;
            m_minX = m_minY = m_minZ = 0.0;
            m_maxX = m_maxY = m_maxZ = 0.0;
        }

        /// <summary>
        /// Releases the stream only if Open got far enough to create it; otherwise m_sr stays null.
        /// </summary>
        private void DoDispose()
        {
            if (m_sr != null)
            {
                m_sr.Dispose();
            }
        }

        /// <summary>
        /// open a file
        /// </summary>
        /// <param name="path">file path</param>
        /// <returns>true if succeed, hence false</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Open(string path)
        {
            // Any exception lands in the catch and leaves the reader closed, for example a missing
            // reference or point file, or an empty reference file whose ReadLine gives null.
            try
            {
                // The path passed in names a reference file whose first line holds the real point
                // file path.
                string pointFilePath;
                using (StreamReader referenceReader = new StreamReader(path))
                    pointFilePath = referenceReader.ReadLine();
                m_sr = new StreamReader(pointFilePath);

                // An empty point file stays closed, though m_sr still holds its stream until
                // Dispose.
                if (m_sr.Peek() >= 0)
                {
                    m_isOpen = true;

                    string ext = Path.GetExtension(pointFilePath);
                    // The match ignores case, so "SCAN.PTS" counts as PTS; any other extension
                    // leaves m_isOpen false.
                    if (ext.Equals(".pts", StringComparison.OrdinalIgnoreCase))
                        m_fileType = FileType.kPTS;
                    else if (ext.Equals(".ptx", StringComparison.OrdinalIgnoreCase))
                        m_fileType = FileType.kPTX;
                    else
                        m_isOpen = false;
                }
            }
            catch (Exception)
            {
                m_isOpen = false;
            }

            if (m_isOpen)
            {
                // This pass reads the whole file, so the stream ends up at its end.
                CollectDataInfo();   
            }
 
            return m_isOpen;
        }

        /// <summary>
        /// close the file
        /// </summary>
        public void Close()
        {
            m_sr.Close();
        }

        /// <summary>
        /// Check file state
        /// </summary>
        /// <returns>true if open, hence false</returns>
        public bool IsOpen
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_isOpen; }
        }

        /// <summary>
        /// These four values come from CollectDataInfo during Open. They stay zero when nothing was
        /// opened or no point was read.
        /// </summary>
        public UInt64 NumOfPoints { get { return m_numOfPoints; } }
        public Extent XYExtent { get { return new Extent(m_minX, m_minY, m_maxX, m_maxY); } }
        public double MinElevation { get { return m_minZ; } }
        public double MaxElevation { get { return m_maxZ; } }

        /// <summary>
        /// Get first point
        /// </summary>
        /// <returns>next point</returns>
        public Point FirstPoint
        {
            get
            {
                // Rewinding needs DiscardBufferedData as well, or ReadLine would keep returning
                // buffered text from the old position; the scan state starts over with the file.
                m_sr.BaseStream.Seek(0, SeekOrigin.Begin);
                m_sr.DiscardBufferedData();
                // A -1 index with a zero count forces NextPoint to read the first scan header
                // again, not a data line.
                m_idxCurPoint = -1;
                m_nCurScanPoints = 0;

                return NextPoint;
            }
        }

        /// <summary>
        /// Get next point
        /// </summary>
        /// <returns>next point</returns>
        public Point NextPoint
        {
            // Loops over lines until one yields a point, passing over unusable lines. Returns null
            // once the stream or the scan headers run out.
            get
            {
                Point point = null;

                while (m_sr.Peek() >= 0)
                {
                    // find next scan
                    if (m_idxCurPoint + 1 >= m_nCurScanPoints) // end of current scan
                    {
                        // Reached when the index has passed the scan's last point, e.g. after
                        // index 2 of a 3-point scan, since 2 + 1 >= 3.
                        uint nScanPoints = FindNextScan();

                        // The count is unsigned, so this only catches 0, which FindNextScan gives
                        // when it finds no usable header before the end.
                        if (nScanPoints <= 0) // return if there is no more scan
                            return null;

                        m_idxCurPoint = -1;
                        m_nCurScanPoints = (int)(nScanPoints);
                    }

                    // for pts file, read 7 cols every line: x, y, z, intensity, r, g, b
                    // for ptx file, read 4 cols every line: x, y, z, intensity
                    int num = ParseNextLine();

                    // Fewer than three tokens cannot form a point, so the scan is dropped and the
                    // next line is read as a new scan header.
                    if (num < 3)
                    {
                        m_idxCurPoint = -1;
                        m_nCurScanPoints = 0;
                    }
                    else
                    {
                        try
                        {
                            // x, y, z
                            double x = double.Parse(m_tokens[0], CultureInfo.InvariantCulture);
                            double y = double.Parse(m_tokens[1], CultureInfo.InvariantCulture);
                            double z = double.Parse(m_tokens[2], CultureInfo.InvariantCulture);

                            Vector3d v = new Vector3d(x, y, z);
                            // A (0, 0, 0) line uses up one point of the scan but yields no Point.
                            if (v.IsZeroLength())
                            {
                                m_idxCurPoint++;
                                continue;
                            }

                            // intensity
                            float intensity = 1.0f;
                            // With only x, y and z on the line, the intensity stays 1.0.
                            if (num >= 4)
                            {
                                switch (m_fileType)
                                {
                                    case FileType.kPTS:
                                        intensity = float.Parse(m_tokens[3], CultureInfo.InvariantCulture);
                                        if (intensity < 0.0f)
                                        {
                                            // Negative PTS intensities are shifted up, e.g. -100
                                            // becomes 1947; PTX values pass through unchanged.
                                            intensity += 2047;
                                        }
                                        break;
                                    case FileType.kPTX:
                                        intensity = float.Parse(m_tokens[3], CultureInfo.InvariantCulture);
                                        break;
                                }
                            }

                            // r, g, b
                            byte r = 0, g = 0, b = 0;
                            // Colour is read only when the line has all seven tokens; a four-token
                            // PTX line stays black.
                            if (num == 7)
                            {
                                // Colours are reduced modulo 256, so 0 to 255 stay as the file
                                // gives them.
                                r = (Byte)((int.Parse(m_tokens[4]) % 256));
                                g = (Byte)((int.Parse(m_tokens[5]) % 256));
                                b = (Byte)((int.Parse(m_tokens[6])) % 256);
                            }

                            if (m_fileType == FileType.kPTX)
                            {
                                // transform xyz
                                double srcx = x;
                                double srcy = y;
                                double srcz = z;

                                // Treats the point as a row vector times the matrix, with row 3 as
                                // the translation: under an identity matrix whose last row is 10
                                // 20 30, (1, 2, 3) becomes (11, 22, 33). srcx and srcy keep the
                                // inputs because x and y are overwritten before the later rows use
                                // them.
                                x = m_ptxTransf[0, 0] * x + m_ptxTransf[1, 0] * y + m_ptxTransf[2, 0] * z + m_ptxTransf[3, 0];
                                y = m_ptxTransf[0, 1] * srcx + m_ptxTransf[1, 1] * y + m_ptxTransf[2, 1] * z + m_ptxTransf[3, 1];
                                z = m_ptxTransf[0, 2] * srcx + m_ptxTransf[1, 2] * srcy + m_ptxTransf[2, 2] * z + m_ptxTransf[3, 2];
                            }

                            point = new Point(x, y, z, intensity, r, g, b);
                            // The index advances only after the Point is built; if a parse above
                            // throws, the catch advances it instead.
                            m_idxCurPoint++;

                            break;
                        }
                        catch (Exception)
                        {
                            // A line that fails to parse still uses up one point of the scan,
                            // which keeps the count in step with the file.
                            m_idxCurPoint++; // ignore current point
                        }
                    }
                }

                return point;
            }
        }

        /// <summary>
        /// Reads header lines until one gives a nonzero count. For PTX, the transform that follows
        /// must also parse, or the search goes on from the next line.
        /// </summary>
        private uint FindNextScan()
        {
            uint num = 0;

            while (m_sr.Peek() >= 0)
            {
                num = GetScanPointsNum();

                if (num != 0)
                {
                    if (m_fileType == FileType.kPTX)
                    {
                        if (GetPTXTransform())
                            break;
                    }
                    else
                        break;
                }
            }

            return num;
        }

        /// <summary>
        /// Explode a line to points
        /// </summary>
        /// <returns></returns>
        private int ParseNextLine()
        {
            // Returns the token count of the next non-blank line, or 0 at end of stream; m_tokens
            // is replaced only when a line was read. At most seven tokens come back, so "1 2 3 4 5
            // 6 7 8" gives a last token "7 8". That token makes the colour parse in NextPoint
            // throw, so the line is skipped.
            int num = 0;

            string line_;

            if (m_sr.Peek() >= 0)
            {
               line_ = m_sr.ReadLine();
               
               if (line_.Trim().Length <= 0)
               {
                   do
                   {                    
                       line_ = m_sr.ReadLine();
                   } while (line_ != null && line_.Trim().Length <= 0);
               }

               if (line_ != null)
               {
                   string[] tokens = line_.Split(m_delimiters, m_maxNumOfTokens, StringSplitOptions.RemoveEmptyEntries);
                   m_tokens = tokens;
                   num = tokens.Length;
               }
            }

            return num;
        }

        /// <summary>
        /// Consumes num non-blank lines; blank lines before a line are read past without counting.
        /// </summary>
        private void SkipNextLines(int num)
        {
            if (num <= 0)
                return;

            while (m_sr.Peek() >= 0)
            {
                string line_ = m_sr.ReadLine();

                if (line_.Trim().Length <= 0)
                {
                    do
                    {
                        line_ = m_sr.ReadLine();
                    } while (line_ != null && line_.Trim().Length <= 0);
                }

                if ((--num) <= 0)
                    break;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private bool GetPTXTransform()
        {
            // After the two size lines come four setting lines, which are skipped, then four rows
            // of four numbers stored as m_ptxTransf[row, column]. A row of any other width, or a
            // bad number, returns false and clears the matrix.
            bool ret = true;

            SkipNextLines(4);   // scan setting
            m_ptxTransf = new double[4, 4];

            try
            {
                for (int i = 0; i < 4; i ++)
                {
                    int num = ParseNextLine();
                    if (num != 4)
                    {
                        ret = false;
                        m_ptxTransf = null;
                        break;
                    }

                    for (int j = 0; j < num; j ++)
                    {
                        m_ptxTransf[i, j] = double.Parse(m_tokens[j], CultureInfo.InvariantCulture);
                    }
                }
            }
            catch (Exception)
            {
                ret = false;
                m_ptxTransf = null;
            }

            return ret;
        }

        private void CollectDataInfo()
        {
            // The first point seeds every minimum and maximum, so no sentinel values are needed;
            // with no point at all the fields keep their zeros.
            Point pt = FirstPoint;

            if (pt != null)
            {
                m_minX = m_maxX = pt.X;
                m_minY = m_maxY = pt.Y;
                m_minZ = m_maxZ = pt.Z;
                m_numOfPoints = 1;

                // NextPoint returns null at the end, so a final empty read is ignored; skipped
                // lines never add to the count.
                while (m_sr.Peek() >= 0)
                {
                    pt = NextPoint;

                    if (pt != null)
                    {
                        // x
                        m_minX = (pt.X < m_minX) ? pt.X : m_minX;
                        m_maxX = (pt.X > m_maxX) ? pt.X : m_maxX;
                        // y
                        m_minY = (pt.Y < m_minY) ? pt.Y : m_minY;
                        m_maxY = (pt.Y > m_maxY) ? pt.Y : m_maxY;
                        // z
                        m_minZ = (pt.Z < m_minZ) ? pt.Z : m_minZ;
                        m_maxZ = (pt.Z > m_maxZ) ? pt.Z : m_maxZ;

                        m_numOfPoints ++;
                    }
                }
            }
        }

        /// <summary>
        /// Get number of points of the next scan
        /// </summary>
        /// <returns></returns>
        private uint GetScanPointsNum()
        {
            // A header must be a single token. Any other line, or a parse failure, gives 0 after
            // the line is consumed.
            uint num = 0;
            int tokenNum = ParseNextLine();

            if (tokenNum == 1)
            {
                try
                {
                   switch(m_fileType)
                   {
                       case FileType.kPTS:
                           {
                               // PTS counts may end in 'd' characters, which are trimmed before
                               // parsing, e.g. "1500d" gives 1500.
                               string tokenNumData = m_tokens[0];
                               tokenNumData = tokenNumData.TrimEnd(new char[] { 'd' });
                               num = uint.Parse(tokenNumData);
                               break;
                           }
                       case FileType.kPTX:
                           {
                               // PTX gives columns, then rows, on two lines, e.g. 100 and 50 make
                               // a 5000-point scan.
                               uint width = uint.Parse(m_tokens[0]);
                               
                               if(ParseNextLine() == 1)
                                   num = uint.Parse(m_tokens[0]) * width;

                               break;
                           }
                   }               
                }
                catch (Exception)
                {
                    num = 0;
                }
            }

            return num;
        }

        /// <summary>
        /// Only managed state is held, so nothing happens when disposing is false.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
                DoDispose();
        }

        public void Dispose()
        {   
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool m_isOpen;

        private System.IO.StreamReader m_sr;
        /// <summary>
        /// Tokens of the last line read by ParseNextLine; callers read them right after the call,
        /// before another read replaces them.
        /// </summary>
        private string[] m_tokens;
        private int m_nCurScanPoints;
        /// <summary>
        /// Index of the last point consumed in the current scan; -1 before the first.
        /// </summary>
        private int m_idxCurPoint;

        /// <summary>
        /// Shared by every instance; caps Split at seven tokens, the PTS column count.
        /// </summary>
        private static int m_maxNumOfTokens = 7;
        private static char[] m_delimiters = new char[] { ' ', '\t', '\n', '\r', '\f' };

        private FileType m_fileType;
        /// <summary>
        /// Row-major 4x4 transform of the current PTX scan; null for PTS files or after a failed
        /// read.
        /// </summary>
        private double[,] m_ptxTransf;

        private UInt64 m_numOfPoints;
        private double m_minX;
        private double m_minY;
        private double m_minZ;
        private double m_maxX;
        private double m_maxY;
        private double m_maxZ;
    }
}
