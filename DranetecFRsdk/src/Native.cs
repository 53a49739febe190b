/*
 * Declares the native library's types as empty structs so managed code can hold and pass typed
 * pointers to them, and sends every native call through EntryPoints. Sample and the Net* wrapper
 * classes reach native objects by handing their pointer to an entry point. NativeMethods allocates
 * and frees raw native blocks and copies objects into a destination the caller gives. Each
 * finalizer releases the block held in imp by running the library's destroy entry point, where the
 * type has one, then Delete, and resets imp to null so a later call does nothing.
 */
using System;

// The FRsdk library's own native types and those of the C++ runtime it uses. Managed code only
// points to them, so they are opaque here; EntryPoints holds the library's entry points.
namespace FRsdk
{
    /// <summary>
    /// These structs have no fields, so their size and layout here say nothing about the native
    /// object; use them only as pointer targets such as Image* or FIR*, never by value.
    /// </summary>
    public struct AnnotatedImage { }
    public struct CaptureDevice { }
    public struct CaptureDeviceBody { }
    public struct Configuration { }
    public struct FIR { }
    public struct FIRBuilder { }
    public struct FacialMatchingEngine { }
    public struct FeatureDisabled { }
    public struct Image { }
    public struct ImageBody { }
    public struct LenseDistortionCorrector { }
    public struct LicenseSignatureMismatch { }
    public struct LimitExceeded { }
    public struct Population { }
    public struct Position { }
    public struct Rgb { }
    public struct Score { }
    public struct ScoreMappings { }
    public struct ShapeImage { }
    public struct ShapeImageBody { }
    public struct Vertex { }
    public struct VideoFormat { }
    public struct ah { }
    public struct aj { }
    public struct ak { }
    public struct al { }
    public struct am { }
    public struct aw { }
    public struct Comparison { }
    public struct Imposter { }

    /// <summary>
    /// A native sample; its accessors are the library's own.
    /// </summary>
    public unsafe struct Sample
    {
        /// <summary>
        /// fixed takes the address of this and passes it to the entry point as the sample; because
        /// Sample has no fields, that address only denotes a real native sample when the method is
        /// called through a Sample* obtained from the library, not on a managed copy.
        /// </summary>
        public Image* image() { fixed (Sample* s = &this) return EntryPoints.SampleImage(s); }
        /// <summary>
        /// Each accessor pairs with a query entry point, hasShape with shape and isAnnotated with
        /// annotation, and the accessors themselves run no check first.
        /// </summary>
        public bool hasShape() { fixed (Sample* s = &this) return EntryPoints.SampleHasShapeImage(s); }
        public ShapeImage* shape() { fixed (Sample* s = &this) return EntryPoints.SampleShapeImage(s); }
        public bool isAnnotated() { fixed (Sample* s = &this) return EntryPoints.SampleHasLocation(s); }
        /// <summary>
        /// The result is typed as Eyes.Location, not Face.Location.
        /// </summary>
        public Eyes.Location* annotation() { fixed (Sample* s = &this) return EntryPoints.SampleLocation(s); }
    }

    namespace Enrollment
    {
        public struct Feedback { }
        public struct FeedbackBody { }
        public struct Processor { }
    }

    namespace Eyes
    {
        public struct Finder { }
        public struct Location { }
    }

    namespace Face
    {
        public struct Finder { }
        public struct Location { }
        public struct Tracker { }
    }

    namespace ISO_19794_5.FullFrontal
    {
        public struct Boundaries { }
        public struct Compliance { }
        public struct Creator { }
        public struct Test { }
    }

    namespace ISO_19794_5.TokenFace
    {
        public struct Creator { }
    }

    namespace Identification
    {
        public struct Feedback { }
        public struct FeedbackBody { }
        public struct Processor { }
    }

    namespace ImageIO
    {
        public struct PropertiesFeedback { }
    }

    namespace Jpeg
    {
        public struct Properties { }
    }

    namespace Portrait
    {
        public struct Analyzer { }
        public struct Characteristics { }
    }

    namespace Portrait.Feature
    {
        public struct Set { }
        public struct Test { }
    }

    namespace Verification
    {
        public struct Feedback { }
        public struct FeedbackBody { }
        public struct Processor { }
    }
}

namespace std
{
    public struct aa { }
    public struct ac { }
    public struct ag { }
    public struct ai { }
    public struct an { }
    public struct ar { }
    public struct at { }
    public struct au { }
    public struct av { }
    public struct ba { }
    public struct bd { }
    public struct be { }
    public struct exception { }
    public struct w { }
    public struct z { }
}

namespace h.Progress
{
    public struct State { }
}

/// <summary>
/// Also empty, so they too serve only as pointer targets.
/// </summary>
public struct _s__ThrowInfo { }
public struct tagBITMAPINFO { }
public struct _EXCEPTION_POINTERS { }

namespace Dranetec
{
    /// <summary>
    /// Base of the library's exceptions, made from the native exception it reports.
    /// </summary>
    public class Exception : System.Exception
    {
        public unsafe Exception(std.exception* e)
        {
        }
    }
}

namespace Dranetec.FRsdk
{
    /// <summary>
    /// Native memory and copies of native objects, through the library's entry points.
    /// </summary>
    internal static unsafe class NativeMethods
    {
        /// <summary>
        /// New hands size unchanged to the library's allocation entry point; pair each block it
        /// returns with Delete, the way the finalizers below do.
        /// </summary>
        public static void* New(uint size) { return EntryPoints.@new(size); }
        public static void Delete(void* p) { EntryPoints.delete(p); }
        /// <summary>
        /// Each Copy helper passes destination p and a source to the matching copy or assign entry
        /// point and returns that entry point's result unchanged; the helpers add no allocation or
        /// null check of their own, so the caller supplies the storage p points at.
        /// </summary>
        public static global::FRsdk.Image* CopyImage(global::FRsdk.Image* p, global::FRsdk.Image* source) { return EntryPoints.ImageCopy(p, source); }
        public static global::FRsdk.ShapeImage* CopyShapeImage(global::FRsdk.ShapeImage* p, global::FRsdk.ShapeImage* source) { return EntryPoints.ShapeImageCopy(p, source); }
        /// <summary>
        /// FIR here, and Boundaries below, go through assign entry points rather than copy ones, so
        /// p is the target of an assignment.
        /// </summary>
        public static global::FRsdk.FIR* CopyFir(global::FRsdk.FIR* p, global::FRsdk.FIR* source) { return EntryPoints.FirAssign(p, source); }
        public static global::FRsdk.CaptureDevice* CopyCaptureDevice(global::FRsdk.CaptureDevice* p, global::FRsdk.CaptureDevice* source) { return EntryPoints.CaptureDeviceCopy(p, source); }
        public static global::FRsdk.VideoFormat* CopyVideoFormat(global::FRsdk.VideoFormat* p, global::FRsdk.VideoFormat* source) { return EntryPoints.VideoFormatCopy(p, source); }
        public static global::FRsdk.Portrait.Characteristics* CopyCharacteristics(global::FRsdk.Portrait.Characteristics* p, global::FRsdk.Portrait.Characteristics* source) { return EntryPoints.CharacteristicsCopy(p, source); }
        public static global::FRsdk.Portrait.Feature.Set* CopySet(global::FRsdk.Portrait.Feature.Set* p, global::FRsdk.Portrait.Feature.Set* source) { return EntryPoints.FeatureSetCopy(p, source); }
        public static global::FRsdk.ISO_19794_5.FullFrontal.Compliance* CopyCompliance(global::FRsdk.ISO_19794_5.FullFrontal.Compliance* p, global::FRsdk.ISO_19794_5.FullFrontal.Compliance* source) { return EntryPoints.ComplianceCopy(p, source); }
        public static global::FRsdk.ISO_19794_5.FullFrontal.Boundaries* CopyBoundaries(global::FRsdk.ISO_19794_5.FullFrontal.Boundaries* p, global::FRsdk.ISO_19794_5.FullFrontal.Boundaries* source) { return EntryPoints.BoundariesAssign(p, source); }
    }

    // The finalizers: each destroys the wrapped native object, if there is one, and frees it.
    public partial class Configuration { unsafe void Finalize() { if (imp != null) { EntryPoints.ConfigurationDestroy(imp); NativeMethods.Delete(imp); imp = null; } } }
    public partial class FIR { unsafe void Finalize() { if (imp != null) { EntryPoints.FirDestroy(imp); NativeMethods.Delete(imp); imp = null; } } }
    public partial class FIRBuilder { unsafe void Finalize() { if (imp != null) { EntryPoints.FirBuilderDestroy(imp); NativeMethods.Delete(imp); imp = null; } } }
    public partial class FacialMatchingEngine { unsafe void Finalize() { if (imp != null) { EntryPoints.FacialMatchingEngineDestroy(imp); NativeMethods.Delete(imp); imp = null; } } }
    public partial class Population { unsafe void Finalize() { if (imp != null) { NativeMethods.Delete(imp); imp = null; } } }
    public partial class ScoreMappings { unsafe void Finalize() { if (imp != null) { EntryPoints.ScoreMappingsDestroy(imp); NativeMethods.Delete(imp); imp = null; } } }
    public partial class VideoFormat { unsafe void Finalize() { if (imp != null) { NativeMethods.Delete(imp); imp = null; } } }
    internal partial class NetImage { unsafe void Finalize() { if (imp != null) { NativeMethods.Delete(imp); imp = null; } } }
    internal partial class NetShapeImage { unsafe void Finalize() { if (imp != null) { NativeMethods.Delete(imp); imp = null; } } }
    internal partial class NetCaptureDevice { unsafe void Finalize() { if (imp != null) { NativeMethods.Delete(imp); imp = null; } } }
    namespace Enrollment { public partial class Processor { unsafe void Finalize() { if (imp != null) { EntryPoints.EnrollmentProcessorDestroy(imp); NativeMethods.Delete(imp); imp = null; } } } }
    namespace Eyes { public partial class Finder { unsafe void Finalize() { if (imp != null) { EntryPoints.EyesFinderDestroy(imp); NativeMethods.Delete(imp); imp = null; } } } }
    namespace Face { public partial class Finder { unsafe void Finalize() { if (imp != null) { EntryPoints.FaceFinderDestroy(imp); NativeMethods.Delete(imp); imp = null; } } } }
    namespace Face { public partial class Tracker { unsafe void Finalize() { if (imp != null) { EntryPoints.FaceTrackerDestroy(imp); NativeMethods.Delete(imp); imp = null; } } } }
    namespace ISO_19794_5.FullFrontal { public partial class Boundaries { unsafe void Finalize() { if (imp != null) { EntryPoints.BoundariesDestroy(imp); NativeMethods.Delete(imp); imp = null; } } } }
    namespace ISO_19794_5.FullFrontal { public partial class Compliance { unsafe void Finalize() { if (imp != null) { EntryPoints.ComplianceDestroy(imp); NativeMethods.Delete(imp); imp = null; } } } }
    namespace ISO_19794_5.FullFrontal { public partial class Creator { unsafe void Finalize() { if (imp != null) { EntryPoints.FullFrontalCreatorDestroy(imp); NativeMethods.Delete(imp); imp = null; } } } }
    namespace ISO_19794_5.FullFrontal { public partial class Test { unsafe void Finalize() { if (imp != null) { EntryPoints.FullFrontalTestDestroy(imp); NativeMethods.Delete(imp); imp = null; } } } }
    namespace ISO_19794_5.TokenFace { public partial class Creator { unsafe void Finalize() { if (imp != null) { EntryPoints.TokenFaceCreatorDestroy(imp); NativeMethods.Delete(imp); imp = null; } } } }
    namespace Identification { public partial class Processor { unsafe void Finalize() { if (imp != null) { EntryPoints.IdentificationProcessorDestroy(imp); NativeMethods.Delete(imp); imp = null; } } } }
    namespace Portrait { public partial class Analyzer { unsafe void Finalize() { if (imp != null) { EntryPoints.AnalyzerDestroy(imp); NativeMethods.Delete(imp); imp = null; } } } }
    namespace Portrait { public partial class Characteristics { unsafe void Finalize() { if (imp != null) { EntryPoints.CharacteristicsDestroy(imp); NativeMethods.Delete(imp); imp = null; } } } }
    namespace Portrait.Feature { public partial class Set { unsafe void Finalize() { if (imp != null) { EntryPoints.FeatureSetDestroy(imp); NativeMethods.Delete(imp); imp = null; } } } }
    namespace Portrait.Feature { public partial class Test { unsafe void Finalize() { if (imp != null) { EntryPoints.FeatureTestDestroy(imp); NativeMethods.Delete(imp); imp = null; } } } }
    namespace Verification { public partial class Processor { unsafe void Finalize() { if (imp != null) { EntryPoints.VerificationProcessorDestroy(imp); NativeMethods.Delete(imp); imp = null; } } } }

    // The images and the capture device that the library hands out, read through its entry points.
    internal unsafe partial class NetImage
    {
        /// <summary>
        /// An image counts as color exactly when ImageRgb returns a non-null pointer;
        /// colorRepresentation returns that same pointer, so for a gray image it is IntPtr.Zero.
        /// </summary>
        public bool isColor() { return EntryPoints.ImageRgb(imp) != null; }
        /// <summary>
        /// width is the column count and height the row count, both read from the native image on
        /// each call.
        /// </summary>
        public uint width() { return EntryPoints.ImageColumns(imp); }
        public uint height() { return EntryPoints.ImageRows(imp); }
        /// <summary>
        /// Returns the address of row 0 as an IntPtr, fetched anew on each call.
        /// </summary>
        public IntPtr grayScaleRepresentation() { return (IntPtr)EntryPoints.ImageRowPtr(imp, 0); }
        public IntPtr colorRepresentation() { return (IntPtr)EntryPoints.ImageRgb(imp); }
        public string name() { throw new NotSupportedException(); }
    }

    internal unsafe partial class NetShapeImage
    {
        /// <summary>
        /// Same column and row mapping as NetImage; vertices and mask only cast the native
        /// addresses to IntPtr.
        /// </summary>
        public uint width() { return EntryPoints.ShapeImageColumns(imp); }
        public uint height() { return EntryPoints.ShapeImageRows(imp); }
        public IntPtr vertices() { return (IntPtr)EntryPoints.ShapeImageVertices(imp); }
        public IntPtr mask() { return (IntPtr)EntryPoints.ShapeImageMask(imp); }
    }

    internal unsafe partial class NetCaptureDevice
    {
        /// <summary>
        /// Allocates an 8-byte native block with New, passes it as the Image destination of
        /// CaptureDeviceCapture, and wraps the pointer that entry point returns in a new NetImage.
        /// </summary>
        public Image capture() { return new NetImage((void*)EntryPoints.CaptureDeviceCapture(imp, (global::FRsdk.Image*)NativeMethods.New(8u))); }
        /// <summary>
        /// release through getVideoFormat throw NotSupportedException on every call; of the device
        /// members only capture and setVideoFormat reach the library.
        /// </summary>
        public Image release() { throw new NotSupportedException(); }
        public void control(Image img, Face.Location[] faces) { throw new NotSupportedException(); }
        public uint gain() { throw new NotSupportedException(); }
        public uint exposure() { throw new NotSupportedException(); }
        public bool configure() { throw new NotSupportedException(); }
        public bool videoFormatDialog() { throw new NotSupportedException(); }
        public VideoFormat getVideoFormat() { throw new NotSupportedException(); }
        /// <summary>
        /// Passes a fresh 8-byte block from New and the native VideoFormat held by v, and reports
        /// success as a non-null result of CaptureDeviceSetFormat; a null v throws
        /// NullReferenceException when v.imp is read.
        /// </summary>
        public bool setVideoFormat(VideoFormat v) { return EntryPoints.CaptureDeviceSetFormat(imp, (global::FRsdk.Image*)NativeMethods.New(8u), v.imp) != null; }
    }
}
