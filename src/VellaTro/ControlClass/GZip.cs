/*
 * Compresses or decompresses a single file with GZipStream and can delete the source afterwards. A
 * caller either sets the file names and calls CompressFile or DecompressFile, or passes everything
 * to the four-argument constructor, which runs the chosen Action at once. Both methods catch every
 * exception and return false instead of throwing, and _Success holds the outcome of the last run.
 * A source file that does not exist counts as success, and no output is produced.
 */
using System;
using System.Linq;
using System.IO;
using System.IO.Compression;

namespace VellaTro.ControlClass
{
    public class GZip:IDisposable
    {
        #region  Public Methods

        public string SourceFileName { get { return _SourceFileName; } set { _SourceFileName = value; } }
        public string DestinationFileName { get { return _DestinationFileName; } set { _DestinationFileName = value; } }
        /// <summary>
        /// This is false after a run that threw, and true after a run that finished or found no
        /// source file.
        /// </summary>
        public bool _Success { get { return Success; } }

        /*
         * Class constructor 
         */
        public GZip()
        {
        }
       
        /*
         * Class constructor with parameters
         */
        public GZip(string SourceFileName, string DestinationFileName, bool DeleteSourceFile, Action action)
        {
            // DeleteSourceFile can only be set here, so the parameterless constructor leaves it
            // false. An Action value other than Zip or UnZip runs nothing.
            oZipper = null;
            this.SourceFileName = SourceFileName;
            this.DestinationFileName = DestinationFileName;
            this.DeleteSourceFile = DeleteSourceFile;
            // If action is Zip, compress file
            if (action == Action.Zip)
                CompressFile();
            // If action is UnZip, decompress file
            if (action == Action.UnZip)
                DecompressFile();
        }

        /*
         * Compress method for a file.
         */
        public bool CompressFile()
        {
            // Success is cleared first, so it stays false when the catch returns false.
            try
            {
                Success = false;
                if (File.Exists(SourceFileName))
                {
                    // The source must exist and is opened as it is, while File.Create replaces any
                    // existing destination.
                    using (System.IO.FileStream oInputStream = File.Open(SourceFileName,FileMode.Open))
                    {
                        using (System.IO.FileStream oOutputStream = File.Create(DestinationFileName))
                        {
                            // The gzip stream is disposed before the output stream, which writes
                            // out the last compressed data before the file is closed.
                            using (GZipStream zipStream = oZipper = new GZipStream(oOutputStream, CompressionMode.Compress))
                            {
                                // The buffer is as large as the whole source file, so the copy
                                // usually takes a single read.
                                oBuffer = new byte[oInputStream.Length];
                                int iCount;
                                while ((iCount = oInputStream.Read(oBuffer, 0, oBuffer.Length)) != 0)
                                {
                                    oZipper.Write(oBuffer, 0, iCount);
                                }
                            }
                            oBuffer = null;
                        }
                    }
                    // Deletion happens only after every stream has been closed, so the source is
                    // no longer held open.
                    if (DeleteSourceFile)
                    {
                        File.Delete(SourceFileName);
                    }
                }
                Success = true;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /*
         * Decompress method for a file.
         */
        public bool DecompressFile()
        {
            try
            {
                Success = false;
                if (File.Exists(SourceFileName))
                {
                    using (System.IO.FileStream oInputStream = File.Open(SourceFileName,FileMode.Open))
                    {
                        using (System.IO.FileStream oOutputStream = File.Create(DestinationFileName))
                        {
                            using (GZipStream zipStream = oZipper = new GZipStream(oInputStream, CompressionMode.Decompress))
                            {
                                // The buffer is sized to the compressed file, so the larger
                                // decompressed output is copied in chunks of that size until Read
                                // returns 0.
                                oBuffer = new byte[oInputStream.Length];
                                int iCount;
                                while ((iCount = oZipper.Read(oBuffer, 0, oBuffer.Length)) != 0)
                                {
                                    oOutputStream.Write(oBuffer, 0, iCount);
                                }
                            }
                            oBuffer = null;
                        }
                    }
                    if (DeleteSourceFile)
                    {
                        File.Delete(SourceFileName);
                    }
                }
                Success = true;
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion  
        #region  Public members

        /// <summary>
        /// Zip is 0, so it is also the default value of this enum.
        /// </summary>
        public enum Action
        {
            Zip = 0,
            UnZip = 1
        }

        #endregion  

        #region Private members

        private string _SourceFileName;
        private string _DestinationFileName;
        private byte[] oBuffer;
        private GZipStream oZipper;
        private bool DeleteSourceFile;
        private bool Success;

        #endregion

        /// <summary>
        /// Only clears references, since the streams are already disposed inside the compress and
        /// decompress methods.
        /// </summary>
        public void Dispose()
        {
            oZipper = null;
            oBuffer = null;
        }
    }
}
