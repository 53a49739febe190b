/*
 * Wraps the native FRSClient.dll through P/Invoke and turns its integer return codes into bools,
 * handles or null results. Managed data is copied into HGlobal blocks by the marshaling helpers,
 * and every wrapper frees the blocks it allocates before returning. CreateFir is the main path:
 * bitmap to grayscale RAW_BUFFER, serialized to unmanaged memory, frsCoderS to locate faces,
 * frsCheckFace per face, then an IBHabito pointing at the same image block goes to frsDataMake to
 * get a face handle. The other wrappers take the client handle that FrsClient obtains from
 * frsCreate and act on face handles or user keys.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.IO;
using System.Diagnostics;

namespace Pelrirel
{
    internal class FrsApi
    {
        public const uint DATABASE_BEGIN_INDEX = 1;

        public class FrsErrors
        {
            // operation passed successfully
            public const int FRS_ERR_NONE = 0;

            // the operation failed
            public const int FRS_ERR_FALSE = 1;

            public const int FRS_ERR_KEY_VALIDATE = -20;
        };

        public class FrsMode
        {
            // normal mode
            public const byte FRS_WRITE_CONN = 0;

            //extended mode allows to observe distant FRS server status(number 
            //of reference librates and memory size) in current stream
            public const byte FRS_FULL_CONN = 1;
        }

        public class FrsImageType
        {
            /// <summary>
            /// CreateFir writes this into IBHabito.data_type to mark that data points at a
            /// serialized RAW_BUFFER.
            /// </summary>
            public const int IMG_RAW = 3;
        };

        public class FrsFaceQuality
        {
            public const uint FRS_FTHR_LOW = 50;
            public const uint FRS_FTHR_MEDIUM = 70;
            public const uint FRS_FTHR_HIGH = 90;
        };

        /// <summary>
        /// FirFromHandle and HandleFromFir both pass FRS_BIG_TEMPLATE, so template bytes are read
        /// and written back with the same kind.
        /// </summary>
        public class FrsTemplateKind
        {
            //Normal extractor
            public const uint FRS_BIG_TEMPLATE = 1;
            //Fast extractor
            public const uint FRS_SMALL_TEMPLATE = 2;
        }


        /// <summary>
        /// Faces is an inline array of 10 entries; FaceCount says how many are filled, and
        /// CreateFir reads entries 0 to FaceCount-1.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct FACES_LOC
        {
            public Int32 FaceCount;

            //up to MAX_FACE_COUNT
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public FACE_LOC[] Faces;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct FACE_LOC
        {
            // left eye coords of FaceId
            public POINTFLOAT EyeLeft;

            // right eye coords of FaceId
            public POINTFLOAT EyeRight;

            public uint FaceId;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct FRS_VERSION
        {
            // Major version of the FRS server
            public Byte Major;

            // Minor version of the FRS server
            public Byte Minor;

            // Major version of interface
            public Byte ClientMajor;

            // Minor version of interface
            public Byte ClientMinor;

            /// <summary>
            /// FrsClient exposes this as MaxFirsInLicense.
            /// </summary>
            public UInt32 MaxDBSize;
        }


        /// <summary>
        /// A class rather than a struct, so CreateFir can pass its fields by ref and let native
        /// calls write eye points, threshold and faceHandle straight into it.
        /// </summary>
        public class FrsFaceResult
        {
            public FACE_LOC face;
            public uint threshold;
            public uint faceHandle;
        };

        /// <summary>
        /// Cast to uint before being passed as the search_mode argument of frsSearch.
        /// </summary>
        public enum FrsSearchMode
        {
            // what person in DB is presented on image1 
            // (identification is more time consuming)
            FRS_MODE_IDENTIFY = 58381585,

            // if image 1 and image 2 contain photos of same person           
            // (verification needs less time than identification)
            FRS_MODE_VERIFY = 31677728,
        };

        #region native structures

        // wraps Bitmap
        [StructLayout(LayoutKind.Sequential)]
        public struct RAW_BUFFER
        {
            // image width in pixels. 
            public UInt32 dwWidth;

            // image height in lines
            public UInt32 dwHeight;

	        // raw vector of pixels
            // if the array is dword-aligned 
            // then the length must be aligned to 32 bits
            public byte[] data;
        }

        // for external FIR store extension
        [StructLayout(LayoutKind.Sequential)]
        public struct IBHabito
        {
            public uint size; // sizeof (struct _ibhabito);
            public uint mask; // determines usege of 'offset' field (reserved)

            /// <summary>
            /// Points at the caller's serialized RAW_BUFFER block, not at a copy, so that block
            /// must stay allocated until frsDataMake returns.
            /// </summary>
            public IntPtr data;
            public uint data_size; // user data size (dwWidth + dwHeight + dwWidth * dwHeight)
            public uint data_type; // user data type (RAW_BUFFER)

            /// <summary>
            /// ByValArray keeps both points inline in the marshaled struct.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public POINTFLOAT[] eyes; // user data may be just face's eyes coords
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct POINTFLOAT
        {
            public float x;
            public float y;
        }

        // contais LIST
        [StructLayout(LayoutKind.Sequential)]
        public struct PAIR_INT_FLOAT
        {
            /// <summary>
            /// Sequential int then float, 4 bytes each, so Marshal.SizeOf gives 8 and the helpers
            /// below step through arrays with that stride.
            /// </summary>
            public int integer;
            public float floating;
        }
        #endregion
        #region Marshaling data functions
        /// <summary>
        /// RAW_BUFFER's byte array cannot be laid out inline by the marshaler, so this writes width
        /// and height as 4-byte little-endian values followed by the pixel bytes with no length
        /// prefix; a 2x2 image gives 12 bytes. The caller frees the returned block with
        /// FreeHGlobal.
        /// </summary>
        static IntPtr FromRAW_BUFFER(RAW_BUFFER buffer)
        {
            using (MemoryStream bufferStream = new MemoryStream())
            {
                BinaryWriter binaryWriter = new BinaryWriter(bufferStream);

                binaryWriter.Write(buffer.dwWidth);
                binaryWriter.Write(buffer.dwHeight);
                binaryWriter.Write(buffer.data);

                IntPtr unmanagedData = Marshal.AllocHGlobal((int)bufferStream.Length);
                Marshal.Copy(bufferStream.ToArray(), 0, unmanagedData, (int)bufferStream.Length);

                return unmanagedData;
            }
        }

        /// <summary>
        /// The caller frees the block.
        /// </summary>
        static IntPtr FromPAIR_INT_FLOAT(PAIR_INT_FLOAT[] pairs)
        {
            int size = Marshal.SizeOf(typeof(PAIR_INT_FLOAT));
            // One contiguous block of pairs.Length times 8 bytes, e.g. 80 bytes for 10 pairs;
            // false tells StructureToPtr the fresh memory holds no old structure to release.
            IntPtr ptrRes = Marshal.AllocHGlobal(pairs.Length * size);
            
            for (int i = 0; i < pairs.Length; i++)
            {
                IntPtr pos = IntPtr.Add(ptrRes, i * size);
                Marshal.StructureToPtr(pairs[i], pos, false);
            }

            return ptrRes;
        }

        /// <summary>
        /// Reads size consecutive pairs from ptr at an 8-byte stride; Search passes the count that
        /// frsSearch reported.
        /// </summary>
        static PAIR_INT_FLOAT[] FromIntPtr(IntPtr ptr, int size)
        {
            PAIR_INT_FLOAT[] pairs = new PAIR_INT_FLOAT[size];

            int sizePair = Marshal.SizeOf(typeof(PAIR_INT_FLOAT));

            for (int i = 0; i < size; i++)
            {
                IntPtr pos = IntPtr.Add(ptr, i * sizePair);
                pairs[i] = (PAIR_INT_FLOAT)Marshal.PtrToStructure(pos, typeof(PAIR_INT_FLOAT));
            }

            return pairs;
        }

        /// <summary>
        /// The data pointer inside buffer is copied as a value, so the new block refers to the
        /// caller's image memory; the caller frees only this block.
        /// </summary>
        static IntPtr FromIBHabito(IBHabito buffer)
        {
            IntPtr unmanagedData = Marshal.AllocHGlobal(Marshal.SizeOf(buffer));
            Marshal.StructureToPtr(buffer, unmanagedData, false);
            return unmanagedData;
        }
        #endregion

        /// <summary>
        /// Returns null, not an empty list, when frsCoderS fails, finds no faces, or no face passes
        /// both frsCheckFace and frsDataMake; each returned faceHandle was made on the given client
        /// handle.
        /// </summary>
        public static List<FrsFaceResult> CreateFir(int handle, Bitmap bitmap)
        {
            int width, height;
            RAW_BUFFER frsImageBuffer = new RAW_BUFFER
            {
                data = NeuralNetworkOCR.ProcessImageEx.GetGrayscaleRawBytes(bitmap, out width, out height),
                dwWidth = (uint)width,
                dwHeight = (uint)height
            };

            List<FrsFaceResult> result = null;

            IntPtr ptrFrsBuffer = FromRAW_BUFFER(frsImageBuffer);
            FACES_LOC faces = new FACES_LOC();
            
            // Results of frsCoderS are released by frsFreeCoderRes below, which runs whether or
            // not this call succeeds.
            if (frsCoderS(ptrFrsBuffer, ref faces) == FrsErrors.FRS_ERR_NONE)
            {
                if (faces.FaceCount > 0)
                {
                    for (int frsNum = 0; frsNum < faces.FaceCount; frsNum++)
                    {
                        FrsFaceResult recResult = new FrsFaceResult();
                        recResult.face = faces.Faces[frsNum];
                        // Eye points are passed by ref and copied into IBHabito only after this
                        // call, so any values the native code writes back are the ones frsDataMake
                        // receives.
                        if (frsCheckFace(ptrFrsBuffer, ref recResult.face.EyeLeft, ref recResult.face.EyeRight, ref recResult.threshold) == FrsErrors.FRS_ERR_NONE)
                        {
                            // data_size is 4 + 4 + pixel byte count, matching the layout
                            // FromRAW_BUFFER wrote; 640*480 pixel bytes give 307208.
                            IBHabito ibHabito = new IBHabito
                            {
                                size = (uint)Marshal.SizeOf(typeof(IBHabito)),
                                mask = 0,
                                data = ptrFrsBuffer,
                                data_size = (uint)(Marshal.SizeOf(frsImageBuffer.dwWidth) + Marshal.SizeOf(frsImageBuffer.dwHeight) + frsImageBuffer.data.Length),
                                data_type = FrsImageType.IMG_RAW,
                                eyes = new POINTFLOAT[2] { recResult.face.EyeLeft, recResult.face.EyeRight }
                            };

                            // This per-face block is freed right after frsDataMake whatever it
                            // returns, while the shared image block lives until the end of the
                            // method.
                            IntPtr ptrBuffer = FromIBHabito(ibHabito);
                            int retMake = frsDataMake(handle, ref recResult.faceHandle, ptrBuffer);
                            if (retMake == FrsErrors.FRS_ERR_NONE)
                            {
                                if (result == null)
                                {
                                    result = new List<FrsFaceResult>();
                                }
                                result.Add(recResult);
                            }
                            Marshal.FreeHGlobal(ptrBuffer);
                        }
                    }
                }
            }
            // Coder results are released before the image block they were computed from is freed.
            frsFreeCoderRes();

            Marshal.FreeHGlobal(ptrFrsBuffer);

            return result;
        }

        /// <summary>
        /// Releases a face handle made by frsDataMake or frsDataSetInfo on the same client handle.
        /// </summary>
        public static bool DeleteFir(int handle, uint fir)
        {
            return frsDataDestoy(handle, fir) == FrsErrors.FRS_ERR_NONE;
        }

        /// <summary>
        /// Any nonzero return code is traced with its value before false is returned.
        /// </summary>
        public static bool Insert(int handle, uint userKey, uint fir)
        {
            int ret = frsInsert(handle, userKey, fir);
            if (ret != FrsErrors.FRS_ERR_NONE)
            {
                Trace.WriteLine(string.Format("Frs: error writing to database, frsInsert return {0}", ret));
            }

            return ret == FrsErrors.FRS_ERR_NONE;
        }

        public static bool Delete(int handle, uint userKey)
        {
            return frsDelete(handle, userKey) == FrsErrors.FRS_ERR_NONE;
        }

        /// <summary>
        /// Only FRS_ERR_NONE counts as present, so any other code, including failures, reads as
        /// false.
        /// </summary>
        public static bool IsExists(int handle, uint userKey)
        {
            return frsIsExists(handle, userKey) == FrsErrors.FRS_ERR_NONE;
        }

        /// <summary>
        /// The native return value is passed through unchecked.
        /// </summary>
        public static int RecordCount(int handle)
        {
            return frsCounter(handle);
        }

        /// <summary>
        /// result_list_size is capacity on the way in and the count found on the way out: capacity
        /// 10 with 3 matches leaves pairs holding 3 entries. On failure pairs stays the zero-filled
        /// array of the original capacity.
        /// </summary>
        public static bool Search(int handle, uint faceHandle, uint verifyfaceHandle, FrsSearchMode searchMode, uint result_list_size, out PAIR_INT_FLOAT[] pairs)
        {
            bool found = false;
            pairs = new PAIR_INT_FLOAT[result_list_size];
            // The zero-filled array only gives the native search a block of the right size to
            // fill.
            IntPtr pairsPtr = FromPAIR_INT_FLOAT(pairs);

            if (frsSearch(handle, pairsPtr, ref result_list_size, (uint)searchMode, faceHandle, verifyfaceHandle, 0, 0) == FrsErrors.FRS_ERR_NONE)
            {
                pairs = FromIntPtr(pairsPtr, (int)result_list_size);
                found = true;
            }
            Marshal.FreeHGlobal(pairsPtr);

            return found;
        }

        /// <summary>
        /// Two-call pattern: the first call with a null buffer only reports the needed size, the
        /// second fills a block of that size. Returns null if either call fails.
        /// </summary>
        public static byte[] FirFromHandle(int handle, uint faceHandle)
        {
            uint bufferSize = 0;
            IntPtr buffer = IntPtr.Zero;
            byte[] fir = null;
            uint templateKind = FrsTemplateKind.FRS_BIG_TEMPLATE;

            if (frsDataGetInfo(handle, faceHandle, buffer, ref bufferSize, templateKind) == FrsErrors.FRS_ERR_NONE)
            {
                buffer = Marshal.AllocHGlobal((int)bufferSize);
                if (frsDataGetInfo(handle, faceHandle, buffer, ref bufferSize, templateKind) == FrsErrors.FRS_ERR_NONE)
                {
                    fir = new byte[bufferSize];
                    Marshal.Copy(buffer, fir, 0, (int)bufferSize);
                }
                Marshal.FreeHGlobal(buffer);
            }

            return fir;
        }

        /// <summary>
        /// Returns 0 when frsDataSetInfo fails, so callers treat 0 as no handle.
        /// </summary>
        public static uint HandleFromFir(int handle, byte[] fir)
        {
            IntPtr buffer = Marshal.AllocHGlobal(fir.Length);
            Marshal.Copy(fir, 0, buffer, fir.Length);

            uint faceHandle = 0;
            uint templateKind = FrsTemplateKind.FRS_BIG_TEMPLATE;
            if (frsDataSetInfo(handle, ref faceHandle, buffer, (uint)fir.Length, templateKind) != FrsErrors.FRS_ERR_NONE)
            {
                faceHandle = 0;
            }
            Marshal.FreeHGlobal(buffer);

            return faceHandle;
        }
        
        #region DLLImports
        [DllImport("FRSClient.dll", CharSet = CharSet.Auto)]
        public static extern int frsCoderS(IntPtr buffer, ref FACES_LOC faces);

        [DllImport("FRSClient.dll", CharSet = CharSet.Auto)]
        public static extern int frsCheckFace(IntPtr buffer, ref POINTFLOAT el, ref POINTFLOAT er, ref UInt32 threshold);

        [DllImport("FRSClient.dll", CharSet = CharSet.Auto)]
        public static extern int frsFreeCoderRes();

        [DllImport("FRSClient.dll", CharSet = CharSet.Auto)]
        public static extern int frsDataMake(int handle, ref uint hdata, IntPtr ibhabito);

        [DllImport("FRSClient.dll", CharSet = CharSet.Auto)]
        public static extern int frsDataDestoy(int handle, uint hdata);

        [DllImport("FRSClient.dll", CharSet = CharSet.Auto)]
        public static extern int frsGetVersion(int handle, ref FRS_VERSION version);

        /// <summary>
        /// Returns the client handle used by every other call; FrsClient treats 0 as failure.
        /// </summary>
        [DllImport("FRSClient.dll", CharSet = CharSet.Auto)]
        public static extern int frsCreate(string serverName, string password, int port, byte mode);

        [DllImport("FRSClient.dll", CharSet = CharSet.Auto)]
        public static extern int frsDestroy(int handle);

        /// <summary>
        /// Ansi marshals the path as 8-bit characters, whereas Auto in frsCreate marshals its
        /// strings as UTF-16 on Windows.
        /// </summary>
        [DllImport("FRSClient.dll", CharSet = CharSet.Ansi)]
        public static extern int frsConnectBase(int handle, string str);

        [DllImport("FRSClient.dll", CharSet = CharSet.Auto)]
        public static extern int frsInsert(int handle, uint hkey, uint hdata);

        [DllImport("FRSClient.dll", CharSet = CharSet.Auto)]
        public static extern int frsDelete(int handle, uint hkey);

        [DllImport("FRSClient.dll", CharSet = CharSet.Auto)]
        public static extern int frsIsExists(int handle, uint hkey);

        [DllImport("FRSClient.dll", CharSet = CharSet.Auto)]
        public static extern int frsCounter(int handle);

        /// <summary>
        /// reslist must hold reslist_size PAIR_INT_FLOAT entries; Search passes zero for both mask
        /// arguments.
        /// </summary>
        [DllImport("FRSClient.dll", CharSet = CharSet.Auto)]
        public static extern int frsSearch(int handle, IntPtr reslist, ref uint reslist_size, uint search_mode, uint hfoto1, uint hfoto2, uint and_mask, uint or_mask);

        /// <summary>
        /// With a null buffer this reports the required size through bufferSize.
        /// </summary>
        [DllImport("FRSClient.dll", CharSet = CharSet.Auto)]
        public static extern int frsDataGetInfo(int handle, uint faceHandle, IntPtr buffer, ref uint bufferSize, uint frsTemplateKind);

        [DllImport("FRSClient.dll", CharSet = CharSet.Auto)]
        public static extern int frsDataSetInfo(int handle, ref uint faceHandle, IntPtr buffer, uint bufferSize, uint frsTemplateKind);
        #endregion
    }
}
