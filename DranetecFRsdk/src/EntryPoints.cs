/*
 * Declares the managed entry points through which the program reaches native code for images,
 * shape images, samples, capture devices, face and eye finding, enrollment, verification,
 * identification, portrait analysis, ISO 19794-5 tokens, configuration and C++ runtime support,
 * plus a set of fixed-address static fields. Apart from the fields and three declarations without
 * DllImport, every member is an extern stub bound to an exported entry point, most of them
 * C++-decorated. ThisCall stubs treat their first pointer as the object instance, while Cdecl and
 * StdCall stubs bind free functions. Native objects live in storage the caller provides: a
 * constructor stub fills raw memory, member stubs use it as this, and a destructor stub tears it
 * down before the memory is freed. Functions that return a class by value take an extra result
 * pointer that the caller allocates and that the call hands back.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;

internal partial class EntryPoints
{
	/// <summary>
	/// FixedAddressValueType pins each of these statics to one address for the whole application
	/// domain, so a pointer taken to the field stays valid across garbage collections. Without the
	/// attribute, the runtime may move value-type statics, and any address held outside managed
	/// code would go stale.
	/// </summary>
	[FixedAddressValueType]
	internal static int globalIntA;

	/// <summary>
	/// Slot of type h.Progress.State. progressStateB, C and D below are separate fixed slots of the
	/// same type, so a write to one is never seen through another.
	/// </summary>
	[FixedAddressValueType]
	internal static h.Progress.State progressStateA;

	/// <summary>
	/// Pinned flag. As a static bool it reads false until some code assigns it.
	/// </summary>
	[FixedAddressValueType]
	internal static bool globalFlag;

	[FixedAddressValueType]
	internal static h.Progress.State progressStateB;

	/// <summary>
	/// Second pinned int, independent of globalIntA and globalIntC. All three start at zero.
	/// </summary>
	[FixedAddressValueType]
	internal static int globalIntB;

	[FixedAddressValueType]
	internal static h.Progress.State progressStateC;

	[FixedAddressValueType]
	internal static h.Progress.State progressStateD;

	/// <summary>
	/// Unsigned size kept alongside the begin and end table pointers below. It starts at zero,
	/// which matches the empty range that the two initially null pointers describe.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	/// <summary>
	/// Start of an array of unmanaged parameterless function pointers. Subtracting this from
	/// __onexitend_app_domain counts entries, not bytes: if end equals begin plus 3, the range
	/// holds three pointers whatever their width.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// End of the range begun by __onexitbegin_app_domain. Both pointers start null, and null minus
	/// null is zero, which reads as an empty range.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Untyped pinned pointer that starts null. Nothing here gives it a type, so every reader must
	/// agree with whatever code stores into it on what it addresses.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static void* globalPointer;

	[FixedAddressValueType]
	internal static int globalIntC;

	/// <summary>
	/// Reverses EncodePointer for the current process, turning a stored encoded value back into the
	/// usable pointer. Decoding a value that was never encoded yields an unrelated address, so each
	/// slot read through this must have been written through EncodePointer. The ReliabilityContract
	/// lets the call appear inside constrained execution regions.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
	[SecurityCritical]
	[SuppressUnmanagedCodeSecurity]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	public static extern unsafe void* DecodePointer(void* Ptr);

	/// <summary>
	/// Returns the encoded form of a null pointer. A caller can then test an encoded slot for null
	/// by comparing it with this value, instead of decoding it first.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_encoded_null")]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* _encoded_null();

	/// <summary>
	/// Encodes a pointer with a secret chosen per process, so a stored function pointer is not kept
	/// in plain form. Only DecodePointer in the same process turns the result back, and a pointer
	/// encoded twice must be decoded twice.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	public static extern unsafe void* EncodePointer(void* Ptr);

	/// <summary>
	/// Runs the destructor of the image body at p0, which ThisCall passes as the instance. The
	/// storage at p0 stays allocated and must not be used as a body again unless it is rebuilt, for
	/// example with ImageBodyCopy.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??1ImageBody@FRsdk@@QAE@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ImageBodyDestroy(FRsdk.ImageBody* p0);

	/// <summary>
	/// Copy constructor: p0 is uninitialised storage large enough for a native Image, which becomes
	/// a copy of the source at p1, and the call returns p0. The new object later needs its own
	/// destructor call, independent of the source's.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0Image@FRsdk@@QAE@ABV01@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Image* ImageCopy(FRsdk.Image* p0, FRsdk.ah* p1);

	/// <summary>
	/// Reports whether the image at p0 holds nothing. U1 makes the marshaller read only the
	/// one-byte native bool. The default four-byte BOOL would also read leftover upper bytes of the
	/// return register and could report true for a false result.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?isNull@Image@FRsdk@@QBE_NXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool ImageIsNull(FRsdk.Image* p0);

	/// <summary>
	/// Row count of the image at p0. Together with ImageColumns it gives the dimensions, for
	/// example 480 rows by 640 columns for a VGA frame.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?rows@Image@FRsdk@@QBEIXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint ImageRows(FRsdk.Image* p0);

	/// <summary>
	/// Column count of the image at p0. Like ImageRows it is unsigned, so an empty image reads as 0
	/// rather than a negative number.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?columns@Image@FRsdk@@QBEIXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint ImageColumns(FRsdk.Image* p0);

	/// <summary>
	/// Returns a byte pointer to row p1 of the image at p0. p1 must be below ImageRows: for a
	/// 480-row image the valid indices run from 0 to 479, and 480 is already outside.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?rowPtr@Image@FRsdk@@QAEPAEI@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe byte* ImageRowPtr(FRsdk.Image* p0, uint p1);

	/// <summary>
	/// Reads the image's pixels as Rgb values through the native conversion operator. The operator
	/// takes no argument besides this, so p0 is the only input.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?operator_c_Rgb_@Image@FRsdk@@QBEPBURgb@2@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Rgb* ImageRgb(FRsdk.Image* p0);

	/// <summary>
	/// The native member returns a string by value. p1 is therefore caller-allocated storage into
	/// which the call constructs the result, and the call returns that same pointer; the result
	/// needs its own destruction afterwards.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?utf8String@Image@FRsdk@@QBE?AV?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.z* ImageUtf8String(FRsdk.Image* p0, std.z* p1);

	/// <summary>
	/// Saves the image at p0. The PropertiesFeedback at p1 is passed as a plain pointer; when it is
	/// meant to be used, build it first with PropertiesFeedbackCreate.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?save@Image@FRsdk@@QAEXPAVPropertiesFeedback@ImageIO@2@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ImageSave(FRsdk.Image* p0, FRsdk.ImageIO.PropertiesFeedback* p1);

	/// <summary>
	/// Destructor of the shape image body at p0, the counterpart of ShapeImageBodyCopy. As with the
	/// other destructor stubs, it releases the body's contents but not the storage.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??1ShapeImageBody@FRsdk@@QAE@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ShapeImageBodyDestroy(FRsdk.ShapeImageBody* p0);

	/// <summary>
	/// Row count of the shape image at p0, read through a member that does not take a row or column
	/// argument.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?rows@ShapeImage@FRsdk@@QBEIXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint ShapeImageRows(FRsdk.ShapeImage* p0);

	/// <summary>
	/// Column count of the shape image at p0. With ShapeImageRows it gives the grid size that the
	/// vertex and mask pointers below belong to.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?columns@ShapeImage@FRsdk@@QBEIXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint ShapeImageColumns(FRsdk.ShapeImage* p0);

	/// <summary>
	/// Pointer to the shape image's Vertex data, obtained through a conversion operator on the
	/// object at p0. The pointer is read in place, not copied.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?operator_c_Vertex_@ShapeImage@FRsdk@@QBEPBUVertex@2@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Vertex* ShapeImageVertices(FRsdk.ShapeImage* p0);

	/// <summary>
	/// Pointer to the shape image's mask. No marshalling attribute is needed: a C# bool read
	/// through a pointer occupies one byte, the same width as the native bool, so stepping the
	/// pointer by 1 moves to the next element.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?operator_c_bool_@ShapeImage@FRsdk@@QBEPB_NXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool* ShapeImageMask(FRsdk.ShapeImage* p0);

	/// <summary>
	/// Constructs a Sample in the storage at p0 from the image at p1 and returns p0. The image is
	/// taken by const reference, so p1 must point to a fully constructed image for the duration of
	/// the call.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0Sample@FRsdk@@QAE@ABVImage@1@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Sample* SampleCreate(FRsdk.Sample* p0, FRsdk.Image* p1);

	/// <summary>
	/// This overload binds a ShapeImage as well, and the trailing unsigned argument of the mangled
	/// signature.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0Sample@FRsdk@@QAE@ABVImage@1@ABVShapeImage@1@I@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Sample* SampleCreate(FRsdk.Sample* p0, FRsdk.Image* p1, FRsdk.ShapeImage* p2, uint p3);

	/// <summary>
	/// Third constructor overload, building the Sample at p0 from the object at p1 and returning
	/// p0. Overload resolution picks it from the std.aa* type of the second argument.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0Sample@FRsdk@@QAE@ABV?$vector@CV?$allocator@C@std@@@std@@Ureliability@Biometric@@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Sample* SampleCreate(FRsdk.Sample* p0, std.aa* p1);

	/// <summary>
	/// Sets the eye location of the sample at p0 from the Eyes.Location at p1, which is passed by
	/// const reference and so must be a constructed location.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?setLocation@Sample@FRsdk@@QAEXABURasterEyeLocation@2@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SampleSetLocation(FRsdk.Sample* p0, FRsdk.Eyes.Location* p1);

	/// <summary>
	/// Whether the sample at p0 carries an eye location. Like the other bool results, it is read as
	/// a single byte through U1.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?hasLocation@Sample@FRsdk@@QBE_NXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool SampleHasLocation(FRsdk.Sample* p0);

	/// <summary>
	/// Returns a pointer to the eye location held inside the sample at p0, not a copy. The pointer
	/// is therefore tied to that sample and must not be used after the sample is destroyed or
	/// reassigned.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?location@Sample@FRsdk@@QBEABURasterEyeLocation@2@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Eyes.Location* SampleLocation(FRsdk.Sample* p0);

	/// <summary>
	/// Returns the image belonging to the sample at p0. No storage argument is passed with the
	/// call.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?image@Sample@FRsdk@@QAEULSample@SampleImpl@2@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Image* SampleImage(FRsdk.Sample* p0);

	/// <summary>
	/// Whether the sample at p0 has a shape image attached. It is meant to be checked before
	/// SampleShapeImage, and the one-byte bool is read through U1.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?hasShapeImage@Sample@FRsdk@@QBE_NXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool SampleHasShapeImage(FRsdk.Sample* p0);

	/// <summary>
	/// Pointer to the sample's shape image, with the sample at p0 as the instance.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?shapeImage@Sample@FRsdk@@QAEPAVShapeImage@2@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.ShapeImage* SampleShapeImage(FRsdk.Sample* p0);

	/// <summary>
	/// Binds the assignment operator, not the copy constructor. p0 must already be a constructed
	/// image; its contents are replaced by those of p1 and p0 is returned. It shares the ImageCopy
	/// name with the constructor stub above, and the FRsdk.Image* type of p1 selects this overload.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??4Image@FRsdk@@QAEAAV01@ABV01@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Image* ImageCopy(FRsdk.Image* p0, FRsdk.Image* p1);

	/// <summary>
	/// Rebind member of the image at p0. Nothing besides the instance is passed.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?rebind@Image@FRsdk@@QAEXPAPAU2@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ImageRebind(FRsdk.Image* p0);

	/// <summary>
	/// Destructor of a capture device body. The storage at p0 must be freed separately after this
	/// call, and must not be used as a body again until rebuilt.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??1CaptureDeviceBody@FRsdk@@QAE@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void CaptureDeviceBodyDestroy(FRsdk.CaptureDeviceBody* p0);

	/// <summary>
	/// Copy constructor for a capture device: p0 is raw storage that becomes a copy of p1, and the
	/// call returns p0.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0CaptureDevice@FRsdk@@QAE@ABV01@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.CaptureDevice* CaptureDeviceCopy(FRsdk.CaptureDevice* p0, FRsdk.aj* p1);

	/// <summary>
	/// Still-capture counterpart of CaptureDeviceCapture below, with the same device-then-image
	/// argument order.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?captureStill@CaptureDevice@FRsdk@@QAEPAVImage@2@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Image* CaptureDeviceCaptureStill(FRsdk.CaptureDevice* p0, FRsdk.Image* p1);

	/// <summary>
	/// Capture member of the device at p0. It returns an Image pointer, and p1 is the image pointer
	/// passed with the call.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?capture@CaptureDevice@FRsdk@@QAEPAVImage@2@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Image* CaptureDeviceCapture(FRsdk.CaptureDevice* p0, FRsdk.Image* p1);

	/// <summary>
	/// Waits on the device at p0. The native parameter is a shared pointer passed by value, which
	/// occupies two pointer-sized words; p1 and p2 supply those words in order.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?waitForNewFrame@CaptureDevice@FRsdk@@QAEXV?$shared_ptr@VImage@FRsdk@@@std@@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void CaptureDeviceWaitForNewFrame(FRsdk.CaptureDevice* p0, FRsdk.Image* p1, std.ai* p2);

	/// <summary>
	/// Number of frames the device at p0 has captured, returned as a 32-bit unsigned long. Counts
	/// above 4294967295 cannot be represented.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?framesCaptured@CaptureDevice@FRsdk@@QBEKXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint CaptureDeviceFramesCaptured(FRsdk.CaptureDevice* p0);

	/// <summary>
	/// Current frame index of the device at p0, with the same 32-bit unsigned range as
	/// CaptureDeviceFramesCaptured.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?frameIndex@CaptureDevice@FRsdk@@QBEKXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint CaptureDeviceFrameIndex(FRsdk.CaptureDevice* p0);

	/// <summary>
	/// Starts the device at p0 and reports success as a one-byte bool, hence the U1 marshalling.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?start@CaptureDevice@FRsdk@@QAE_NXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool CaptureDeviceStart(FRsdk.CaptureDevice* p0);

	/// <summary>
	/// Stops the device at p0. The result is the same one-byte bool as CaptureDeviceStart.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?stop@CaptureDevice@FRsdk@@QAE_NXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool CaptureDeviceStop(FRsdk.CaptureDevice* p0);

	/// <summary>
	/// The native member returns a VideoFormat by value. p1 is caller storage for that result; the
	/// call constructs it and returns p1.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?currentFormat@CaptureDevice@FRsdk@@QBE?AUVideoFormat@2@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.VideoFormat* CaptureDeviceCurrentFormat(FRsdk.CaptureDevice* p0, FRsdk.VideoFormat* p1);

	/// <summary>
	/// Applies the format at p2 to the device at p0. The native member returns an Image by value,
	/// so p1 is the hidden result slot. In the x86 member call layout that slot comes right after
	/// this and before the declared format argument.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?setFormat@CaptureDevice@FRsdk@@QAE?AVImage@2@ABUVideoFormat@2@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Image* CaptureDeviceSetFormat(FRsdk.CaptureDevice* p0, FRsdk.Image* p1, FRsdk.VideoFormat* p2);

	/// <summary>
	/// Copy constructor for a face location: p0 is raw storage that becomes a copy of p1, and the
	/// call returns p0.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0Location@Face@FRsdk@@QAE@ABU012@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Face.Location* FaceLocationCopy(FRsdk.Face.Location* p0, FRsdk.Face.Location* p1);

	/// <summary>
	/// Destructor of an enrollment feedback body. The storage itself stays allocated, and
	/// EnrollmentFeedbackBodyRebind is the stub that operates on such a body again.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??1FeedbackBody@Enrollment@FRsdk@@QAE@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void EnrollmentFeedbackBodyDestroy(FRsdk.Enrollment.FeedbackBody* p0);

	/// <summary>
	/// Copy constructor for enrollment feedback: the storage at p0 becomes a copy of the source
	/// passed as p1, and the call returns p0.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0Feedback@Enrollment@FRsdk@@QAE@ABV012@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Enrollment.Feedback* EnrollmentFeedbackCopy(FRsdk.Enrollment.Feedback* p0, FRsdk.ak* p1);

	/// <summary>
	/// Destructor of a verification feedback body. It mirrors the enrollment and identification
	/// body destructors in shape.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??1FeedbackBody@Verification@FRsdk@@QAE@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void VerificationFeedbackBodyDestroy(FRsdk.Verification.FeedbackBody* p0);

	/// <summary>
	/// Copy constructor for verification feedback: p0 is built from the source at p1 and returned.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0Feedback@Verification@FRsdk@@QAE@ABV012@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Verification.Feedback* VerificationFeedbackCopy(FRsdk.Verification.Feedback* p0, FRsdk.al* p1);

	/// <summary>
	/// Destructor of an identification feedback body. The storage at p0 is not freed by this call.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??1FeedbackBody@Identification@FRsdk@@QAE@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void IdentificationFeedbackBodyDestroy(FRsdk.Identification.FeedbackBody* p0);

	/// <summary>
	/// Copy constructor for identification feedback: p0 becomes a copy of p1 and is returned.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0Feedback@Identification@FRsdk@@QAE@ABV012@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Identification.Feedback* IdentificationFeedbackCopy(FRsdk.Identification.Feedback* p0, FRsdk.am* p1);

	/// <summary>
	/// Binds the __copy member of ImageBody, with p0 passed as this.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?__copy@ImageBody@FRsdk@@QAEXABU12@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.ImageBody* ImageBodyCopy(FRsdk.ImageBody* p0);

	/// <summary>
	/// Copy constructor for a shape image: p0 is raw storage that becomes a copy of the shape image
	/// at p1, and the call returns p0.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0ShapeImage@FRsdk@@QAE@ABV01@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.ShapeImage* ShapeImageCopy(FRsdk.ShapeImage* p0, FRsdk.ShapeImage* p1);

	/// <summary>
	/// Rebind member of the shape image at p0. No arguments besides the instance are passed.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?rebind@ShapeImage@FRsdk@@QAEXPAPAUImage@2@PAPAVVertex@2@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ShapeImageRebind(FRsdk.ShapeImage* p0);

	/// <summary>
	/// Binds the __copy member of ShapeImageBody, with p0 as this. ShapeImageBodyDestroy is its
	/// teardown counterpart.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?__copy@ShapeImageBody@FRsdk@@QAEXABU12@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.ShapeImageBody* ShapeImageBodyCopy(FRsdk.ShapeImageBody* p0);

	/// <summary>
	/// Rebind member of the sample at p0, taking no further arguments.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?rebind@Sample@FRsdk@@QAEXXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SampleRebind(FRsdk.Sample* p0);

	/// <summary>
	/// Assignment operator for eye locations: both p0 and p1 must already be constructed. p0 takes
	/// the values of p1, and p0 is returned so calls can be chained.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??4Location@Eyes@FRsdk@@QAEAAU012@ABU012@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Eyes.Location* EyesLocationAssign(FRsdk.Eyes.Location* p0, FRsdk.Eyes.Location* p1);

	/// <summary>
	/// Despite its name, this overload binds the Sample assignment operator. p0 must already hold a
	/// constructed Sample whose contents are replaced by those of p1, and p0 is returned. Raw
	/// storage passed here would have members released that were never built.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??4Sample@FRsdk@@QAEAAV01@ABV01@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Sample* SampleCreate(FRsdk.Sample* p0, FRsdk.Sample* p1);

	/// <summary>
	/// Assignment operator for capture devices, sharing the CaptureDeviceCopy name with the copy
	/// constructor stub. p0 must already be constructed, and the CaptureDevice* type of p1 selects
	/// this overload.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??4CaptureDevice@FRsdk@@QAEAAV01@ABV01@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.CaptureDevice* CaptureDeviceCopy(FRsdk.CaptureDevice* p0, FRsdk.CaptureDevice* p1);

	/// <summary>
	/// Rebind member of the capture device at p0.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?rebind@CaptureDevice@FRsdk@@QAEXXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void CaptureDeviceRebind(FRsdk.CaptureDevice* p0);

	/// <summary>
	/// Binds the __copy member of CaptureDeviceBody with p0 as this, the counterpart of
	/// CaptureDeviceBodyDestroy.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?__copy@CaptureDeviceBody@FRsdk@@QAEXABU12@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.CaptureDeviceBody* CaptureDeviceBodyCopy(FRsdk.CaptureDeviceBody* p0);

	/// <summary>
	/// Rebind member of an enrollment feedback body. Unlike the Feedback-level rebind below, this
	/// stub is declared to return the body pointer.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?rebind@FeedbackBody@Enrollment@FRsdk@@QAEXXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Enrollment.FeedbackBody* EnrollmentFeedbackBodyRebind(FRsdk.Enrollment.FeedbackBody* p0);

	/// <summary>
	/// Rebind member of the enrollment Feedback at p0, declared without a result.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?rebind@Feedback@Enrollment@FRsdk@@QAEXXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void EnrollmentFeedbackRebind(FRsdk.Enrollment.Feedback* p0);

	/// <summary>
	/// Rebind member of a verification feedback body, returning the body pointer like its
	/// enrollment counterpart.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?rebind@FeedbackBody@Verification@FRsdk@@QAEXXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Verification.FeedbackBody* VerificationFeedbackBodyRebind(FRsdk.Verification.FeedbackBody* p0);

	/// <summary>
	/// Rebind member of the verification Feedback at p0, declared without a result.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?rebind@Feedback@Verification@FRsdk@@QAEXXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void VerificationFeedbackRebind(FRsdk.Verification.Feedback* p0);

	/// <summary>
	/// Rebind member of an identification feedback body, returning the body pointer.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?rebind@FeedbackBody@Identification@FRsdk@@QAEXXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Identification.FeedbackBody* IdentificationFeedbackBodyRebind(FRsdk.Identification.FeedbackBody* p0);

	/// <summary>
	/// Rebind member of the identification Feedback at p0, declared without a result.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?rebind@Feedback@Identification@FRsdk@@QAEXXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void IdentificationFeedbackRebind(FRsdk.Identification.Feedback* p0);

	/// <summary>
	/// Default constructor of the allocator named in the entry point, run on the storage at p0.
	/// Constructors return their instance, so the result equals p0.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0?$allocator@C@std@@QAE@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.ar* AllocatorCreate(std.ar* p0);

	/// <summary>
	/// Destructor of the allocator at p0. The storage is not freed by this call.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??1?$allocator@C@std@@QAE@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void AllocatorDestroy(std.ar* p0);

	/// <summary>
	/// Pointer to the first element of the signed-byte vector named in the entry point, with p0 as
	/// this. For an empty vector it equals the end pointer.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?begin@?$vector@CV?$allocator@C@std@@@std@@QAEPACXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* VectorBegin(std.ar* p0);

	/// <summary>
	/// One past the last element. Subtracting VectorBegin from it gives the element count: for a
	/// 16-byte buffer, end minus begin is 16.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?end@?$vector@CV?$allocator@C@std@@@std@@QAEPACXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* VectorEnd(std.ar* p0);

	/// <summary>
	/// Const end of the same vector. It marks the same position as VectorEnd but comes from the
	/// const overload.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?end@?$vector@CV?$allocator@C@std@@@std@@QAEPAUconst_iterator@?$_Vector_iterator@U?$_Vector_val@U?$_Simple_types@C@std@@@std@@@2@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* VectorConstEnd(std.ar* p0);

	/// <summary>
	/// Iterator form of begin, read here as a plain sbyte pointer.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?begin@?$vector@CV?$allocator@C@std@@@std@@QAEPAUiterator@?$_Vector_iterator@U?$_Vector_val@U?$_Simple_types@C@std@@@std@@@2@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* VectorIteratorBegin(std.ar* p0);

	/// <summary>
	/// Const begin of the vector at p0. With VectorConstEnd it bounds a range for reading only.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?begin@?$vector@CV?$allocator@C@std@@@std@@QAEPAUconst_iterator@?$_Vector_iterator@U?$_Vector_val@U?$_Simple_types@C@std@@@std@@@2@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* VectorConstBegin(std.ar* p0);

	/// <summary>
	/// Changes the element count to p1, appending zero-valued bytes or dropping trailing ones. The
	/// native size is unsigned, so a negative p1 arrives as a count above two billion. Any begin or
	/// end pointers taken earlier may no longer be valid after the call.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?resize@?$vector@CV?$allocator@C@std@@@std@@QAEXI@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void VectorResize(std.ar* p0, int p1);

	/// <summary>
	/// Inserts the bytes in [p2, p3) before position p1 of the vector at p0. p1 must lie between
	/// the current begin and end, and the inserted range must not come from the same vector. If
	/// storage grows, pointers taken before the call are no longer valid.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?insert@?$vector@CV?$allocator@C@std@@@std@@QAEXV?$_Vector_const_iterator@U?$_Vector_val@U?$_Simple_types@C@std@@@std@@@2@PBC2@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void VectorInsert(std.ar* p0, sbyte* p1, sbyte* p2, sbyte* p3);

	/// <summary>
	/// Iterator form of end, read here as a plain sbyte pointer.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?end@?$vector@CV?$allocator@C@std@@@std@@QAEPAUiterator@?$_Vector_iterator@U?$_Vector_val@U?$_Simple_types@C@std@@@std@@@2@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* VectorIteratorEnd(std.ar* p0);

	/// <summary>
	/// Ensures capacity for at least p1 elements without changing the count. When it reallocates,
	/// previously taken begin and end pointers become invalid; the int is passed as the native
	/// unsigned count.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?reserve@?$vector@CV?$allocator@C@std@@@std@@QAEXI@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void VectorReserve(std.ar* p0, int p1);

	/// <summary>
	/// Appends the single byte that p1 points to; it is passed by const reference, so p1 must
	/// address a readable byte. A push that grows storage invalidates earlier element pointers.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?push_back@?$vector@CV?$allocator@C@std@@@std@@QAEXABC@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void VectorPushBack(std.ar* p0, sbyte* p1);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0?$allocator@V?$allocator@C@std@@@std@@QAE@ABV?$allocator@DInference capacity was reached (%d bytes of %d bytes of input)", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void AllocatorWrapperCreate(std.at* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??4?$allocator@V?$allocator@C@std@@@std@@QAEAAV?$allocator@V?$allocator@C@std@@@1@ABV?$allocator@DFRsdk::FaceFinder: weird face struct", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.ar* AllocatorWrapperAssign(std.at* p0, std.ar* p1);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?_Orphan_range@?$_Container_base12@QAEXPBX0@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.at* OrphanRange(std.at* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??$_Uninitialized_copy0@PACV?$allocator@C@std@@@std@@YAPACPAC00AAV?$allocator@C@1@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.av* UninitializedCopy(std.av* p0, std.ar* p1, int p2);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?_Tidy@?$_Vector_alloc@U?$_Vector_base_types@CV?$allocator@C@stdLines of image did not match bit depth and resolution (%d lines of input)", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void VectorTidy(std.av* p0);

	/// <summary>
	/// Destructor of the image at p0, which releases its body. The storage at p0 itself stays
	/// allocated and must be freed separately.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??1Image@FRsdk@@QAE@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ImageDestroy(FRsdk.ah* p0);

	/// <summary>
	/// Default constructor of Image, run on the storage at p0 so that it becomes an empty image.
	/// Pair each call with ImageDestroy on the same storage before the memory is released.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0Image@FRsdk@@QAE@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ImageCreate(FRsdk.ah* p0);

	/// <summary>
	/// Destructor binding for ShapeImage. As with ImageDestroy, the object's storage stays
	/// allocated after the call.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??1ShapeImage@FRsdk@@QAE@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.aw* ShapeImageDestroy(FRsdk.aw* p0, FRsdk.ShapeImageBody* p1);

	/// <summary>
	/// Default constructor of ShapeImage, run on the storage at p0. ShapeImageDestroy is the
	/// matching teardown.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0ShapeImage@FRsdk@@QAE@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ShapeImageCreate(FRsdk.aw* p0);

	/// <summary>
	/// Destructor binding for CaptureDevice. The storage at p0 remains to be freed afterwards.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??1CaptureDevice@FRsdk@@QAE@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.aj* CaptureDeviceDestroy(FRsdk.aj* p0, FRsdk.CaptureDeviceBody* p1);

	/// <summary>
	/// Default constructor of CaptureDevice, run on the storage at p0.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0CaptureDevice@FRsdk@@QAE@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void CaptureDeviceCreate(FRsdk.aj* p0);

	/// <summary>
	/// Destructor binding for enrollment Feedback, the counterpart of EnrollmentFeedbackCreate.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??1Feedback@Enrollment@FRsdk@@QAE@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.ak* EnrollmentFeedbackDestroy(FRsdk.ak* p0, FRsdk.Enrollment.FeedbackBody* p1);

	/// <summary>
	/// Default constructor of enrollment Feedback, run on the storage at p0. The object is later
	/// passed by const reference to EnrollmentProcessorStart.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0Feedback@Enrollment@FRsdk@@QAE@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void EnrollmentFeedbackCreate(FRsdk.ak* p0);

	/// <summary>
	/// Destructor binding for verification Feedback, the counterpart of VerificationFeedbackCreate.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??1Feedback@Verification@FRsdk@@QAE@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.al* VerificationFeedbackDestroy(FRsdk.al* p0, FRsdk.Verification.FeedbackBody* p1);

	/// <summary>
	/// Default constructor of verification Feedback, run on the storage at p0.
	/// VerificationProcessorVerify takes such an object.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0Feedback@Verification@FRsdk@@QAE@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void VerificationFeedbackCreate(FRsdk.al* p0);

	/// <summary>
	/// Destructor binding for identification Feedback, the counterpart of
	/// IdentificationFeedbackCreate.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??1Feedback@Identification@FRsdk@@QAE@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.am* IdentificationFeedbackDestroy(FRsdk.am* p0, FRsdk.Identification.FeedbackBody* p1);

	/// <summary>
	/// Default constructor of identification Feedback, run on the storage at p0.
	/// IdentificationProcessorIdentify takes such an object.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0Feedback@Identification@FRsdk@@QAE@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void IdentificationFeedbackCreate(FRsdk.am* p0);

	/// <summary>
	/// Global operator new taking an unsigned 32-bit size, returning storage of at least p0 bytes
	/// for a native object. Under C++ rules it throws a C++ exception rather than returning null
	/// when memory runs out. The @ prefix lets the C# keyword serve as the method name.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "??2@YAPAXI@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* @new(uint p0);

	/// <summary>
	/// Size in bytes of the buffer that __CxxRegisterExceptionObject fills. The caller queries it
	/// first so that the buffer handed to registration is large enough.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__CxxQueryExceptionSize", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int __CxxQueryExceptionSize();

	/// <summary>
	/// Tests the exception information at p0 for a rethrow of the current C++ exception. A nonzero
	/// result means it is one.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__CxxDetectRethrow", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __CxxDetectRethrow(void* p0);

	/// <summary>
	/// Raises a C++ exception carrying the object at p0, described by the throw information at p1.
	/// The call does not return normally. StdCall matches this export's convention, unlike the
	/// Cdecl helpers around it.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "_CxxThrowException", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	/// <summary>
	/// Undoes the registration made by __CxxRegisterExceptionObject for the buffer at p0. Every
	/// successful registration is paired with one call here on the same buffer.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__CxxUnregisterExceptionObject", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "??3@YAXPAX@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void delete(void* p0);

	/// <summary>
	/// Filter helper used when matching a native C++ exception against a handler. It takes four
	/// untyped pointers and an int, and returns an int filter result.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__CxxExceptionFilter", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_Init_global_epoch", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void InitGlobalEpoch(void* p0);

	/// <summary>
	/// Constructs an enrollment processor in the storage at p0 from the configuration at p1 and
	/// returns p0. The configuration is read by const reference, so it must already be built, for
	/// example with ConfigurationCreate.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0Processor@Enrollment@FRsdk@@QAE@ABUConfiguration@2@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Enrollment.Processor* EnrollmentProcessorCreate(FRsdk.Enrollment.Processor* p0, FRsdk.Configuration* p1);

	/// <summary>
	/// Destructor of the enrollment processor at p0. The storage stays allocated.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??1Processor@Enrollment@FRsdk@@QAE@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void EnrollmentProcessorDestroy(FRsdk.Enrollment.Processor* p0);

	/// <summary>
	/// Starts enrollment on the processor at p0. The Feedback at p3 is passed by const reference,
	/// so it must be constructed before the call.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?start@Processor@Enrollment@FRsdk@@QAEXV?$shared_ptr@V?$vector@CV?$allocator@C@std@@@std@@@std@@0ABUFeedback@23@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void EnrollmentProcessorStart(FRsdk.Enrollment.Processor* p0, std.ac* p1, std.ac* p2, FRsdk.Enrollment.Feedback* p3);

	/// <summary>
	/// Overload that starts enrollment from a capture device instead of supplied data. The
	/// CaptureDevice* type of p1 selects it.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?start@Processor@Enrollment@FRsdk@@QAEXV?$shared_ptr@VCaptureDevice@FRsdk@@@std@@ABUFeedback@23@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void EnrollmentProcessorStart(FRsdk.Enrollment.Processor* p0, FRsdk.CaptureDevice* p1, FRsdk.Enrollment.Feedback* p2);

	/// <summary>
	/// Enroll member of the processor at p0, returning an FIR pointer. p1 to p3 are passed in the
	/// order the entry point declares.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?enroll@Processor@Enrollment@FRsdk@@QAEPAVFIR@3@PAV45@0@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.FIR* EnrollmentProcessorEnroll(FRsdk.Enrollment.Processor* p0, FRsdk.FIR* p1, FRsdk.FIR* p2, FRsdk.FIR* p3);

	/// <summary>
	/// Binds the __copy member of VideoFormat taking another VideoFormat by const reference: p0
	/// receives the values of the source at p1.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?__copy@VideoFormat@FRsdk@@QAEXABU12@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.VideoFormat* VideoFormatCopy(FRsdk.VideoFormat* p0, FRsdk.VideoFormat* p1);

	/// <summary>
	/// __copy overload of VideoFormat whose source is a string passed by const reference. The
	/// std.ag* type of p1 selects it.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?__copy@VideoFormat@FRsdk@@QAEXABV?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.VideoFormat* VideoFormatCopy(FRsdk.VideoFormat* p0, std.ag* p1);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?__assign@VideoFormat@FRsdk@@QAEXABV?$allocator@DInference capacity was reached (%d bytes of %d bytes of input)", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void VideoFormatAssign(FRsdk.VideoFormat* p0, std.au* p1);

	/// <summary>
	/// Clear member of the VideoFormat at p0, taking no further arguments.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?__clear@VideoFormat@FRsdk@@QAEXXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void VideoFormatClear(FRsdk.VideoFormat* p0);

	/// <summary>
	/// Declared Cdecl because the entry point is a free function, not a member. p0 is therefore an
	/// ordinary first argument, not a this pointer.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?find_first@detail@?A0x8a2fe452@@YAPAXU_Generic@@AAP6APAXV2@@ZED@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.CaptureDevice* FindFirstCaptureDevice(FRsdk.CaptureDevice* p0, FRsdk.Configuration* p1, std.z* p2);

	/// <summary>
	/// Assignment operator for shape images, sharing its name with the copy constructor stub above.
	/// p0 must already be constructed, and the FRsdk.aw* type of p1 selects this overload.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??4ShapeImage@FRsdk@@QAEAAV01@ABV01@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.ShapeImage* ShapeImageCopy(FRsdk.ShapeImage* p0, FRsdk.aw* p1);

	/// <summary>
	/// Copy constructor for portrait characteristics: p0 is raw storage that becomes a copy of p1,
	/// and the call returns p0.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0Characteristics@Portrait@FRsdk@@QAE@ABV012@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Portrait.Characteristics* CharacteristicsCopy(FRsdk.Portrait.Characteristics* p0, FRsdk.Portrait.Characteristics* p1);

	/// <summary>
	/// Destructor of the characteristics at p0. The storage is left for the caller to free.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??1Characteristics@Portrait@FRsdk@@QAE@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void CharacteristicsDestroy(FRsdk.Portrait.Characteristics* p0);

	/// <summary>
	/// Whether the characteristics at p0 are empty, read as a one-byte bool through U1.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?isNull@Characteristics@Portrait@FRsdk@@QBE_NXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool CharacteristicsIsNull(FRsdk.Portrait.Characteristics* p0);

	/// <summary>
	/// Contrast as a 32-bit unsigned long, read as uint. Like every getter in this group, it takes
	/// only the characteristics object as this.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?contrast@Characteristics@Portrait@FRsdk@@QBEKXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint CharacteristicsContrast(FRsdk.Portrait.Characteristics* p0);

	/// <summary>
	/// Sharpness as an unsigned integer. It differs from CharacteristicsSharpnessScore, which
	/// returns a float.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?sharpness@Characteristics@Portrait@FRsdk@@QBEKXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint CharacteristicsSharpness(FRsdk.Portrait.Characteristics* p0);

	/// <summary>
	/// Pitch, rotation and center share this shape: the characteristics object as this plus a
	/// Position pointer, with a Position pointer as the result.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?pitch@Characteristics@Portrait@FRsdk@@QBEABURawPosition@2@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Position* CharacteristicsPitch(FRsdk.Portrait.Characteristics* p0, FRsdk.Position* p1);

	/// <summary>
	/// Rotation, with the same characteristics-plus-Position argument shape as
	/// CharacteristicsPitch.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?rotation@Characteristics@Portrait@FRsdk@@QBEABURawPosition@2@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Position* CharacteristicsRotation(FRsdk.Portrait.Characteristics* p0, FRsdk.Position* p1);

	/// <summary>
	/// Width-related float. Under ThisCall on x86, a float result comes back in the floating-point
	/// register, which the marshaller reads as a float.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?sizeX@Characteristics@Portrait@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float CharacteristicsSizeX(FRsdk.Portrait.Characteristics* p0);

	/// <summary>
	/// Center, with the same characteristics-plus-Position argument shape as CharacteristicsPitch.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?center@Characteristics@Portrait@FRsdk@@QBEABURawPosition@2@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Position* CharacteristicsCenter(FRsdk.Portrait.Characteristics* p0, FRsdk.Position* p1);

	/// <summary>
	/// Brightness as a 32-bit unsigned value, like contrast and exposure.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?brightness@Characteristics@Portrait@FRsdk@@QBEKXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint CharacteristicsBrightness(FRsdk.Portrait.Characteristics* p0);

	/// <summary>
	/// Focus score as a float. It has no argument besides the characteristics at p0.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?focusScore@Characteristics@Portrait@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float CharacteristicsFocusScore(FRsdk.Portrait.Characteristics* p0);

	/// <summary>
	/// Illuminant score as a float, read like the other score getters.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?illuminantScore@Characteristics@Portrait@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float CharacteristicsIlluminantScore(FRsdk.Portrait.Characteristics* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?sharpnessScore@Characteristics@Portrait@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float CharacteristicsSharpnessScore(FRsdk.Portrait.Characteristics* p0);

	/// <summary>
	/// Pose score as a float. The FullFrontal boundaries below have yaw, pitch and roll getters
	/// whose names also include PoseScore.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?poseScore@Characteristics@Portrait@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float CharacteristicsPoseScore(FRsdk.Portrait.Characteristics* p0);

	/// <summary>
	/// Left eye score. It pairs with CharacteristicsRightEyeScore, and both are floats.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?leftEyeScore@Characteristics@Portrait@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float CharacteristicsLeftEyeScore(FRsdk.Portrait.Characteristics* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?rightEyeScore@Characteristics@Portrait@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float CharacteristicsRightEyeScore(FRsdk.Portrait.Characteristics* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?rangeScore@Characteristics@Portrait@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float CharacteristicsRangeScore(FRsdk.Portrait.Characteristics* p0);

	/// <summary>
	/// Red-eye correction score. It sits beside the frontlit, backlit and shift red-eye scores
	/// further down, each with its own entry point.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?redEyeCorrectionScore@Characteristics@Portrait@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float CharacteristicsRedEyeCorrectionScore(FRsdk.Portrait.Characteristics* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?realScore@Characteristics@Portrait@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float CharacteristicsRealScore(FRsdk.Portrait.Characteristics* p0);

	/// <summary>
	/// Height-related float, the counterpart of CharacteristicsSizeX.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?sizeY@Characteristics@Portrait@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float CharacteristicsSizeY(FRsdk.Portrait.Characteristics* p0);

	/// <summary>
	/// Exposure as an unsigned 32-bit value rather than a float score.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?exposure@Characteristics@Portrait@FRsdk@@QBEKXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint CharacteristicsExposure(FRsdk.Portrait.Characteristics* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?resolutionScore@Characteristics@Portrait@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float CharacteristicsResolutionScore(FRsdk.Portrait.Characteristics* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?redEyeFrontlitScore@Characteristics@Portrait@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float CharacteristicsRedEyeFrontlitScore(FRsdk.Portrait.Characteristics* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?redEyeBacklitScore@Characteristics@Portrait@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float CharacteristicsRedEyeBacklitScore(FRsdk.Portrait.Characteristics* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?redEyeShiftScore@Characteristics@Portrait@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float CharacteristicsRedEyeShiftScore(FRsdk.Portrait.Characteristics* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?distortionScore@Characteristics@Portrait@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float CharacteristicsDistortionScore(FRsdk.Portrait.Characteristics* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?csqScore@Characteristics@Portrait@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float CharacteristicsCsqScore(FRsdk.Portrait.Characteristics* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?rediScore@Characteristics@Portrait@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float CharacteristicsRediScore(FRsdk.Portrait.Characteristics* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?greekCrossLeftScore@Characteristics@Portrait@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float CharacteristicsGreekCrossLeftScore(FRsdk.Portrait.Characteristics* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?greekCrossRightScore@Characteristics@Portrait@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float CharacteristicsGreekCrossRightScore(FRsdk.Portrait.Characteristics* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?greekCrossTopScore@Characteristics@Portrait@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float CharacteristicsGreekCrossTopScore(FRsdk.Portrait.Characteristics* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?greekCrossBottomScore@Characteristics@Portrait@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float CharacteristicsGreekCrossBottomScore(FRsdk.Portrait.Characteristics* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?grayScaleScore@Characteristics@Portrait@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float CharacteristicsGrayScaleScore(FRsdk.Portrait.Characteristics* p0);

	/// <summary>
	/// Usage is returned as an unsigned int, not a float, unlike the scores around it.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?usage@Characteristics@Portrait@FRsdk@@QBEIXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint CharacteristicsUsage(FRsdk.Portrait.Characteristics* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?glassesScore@Characteristics@Portrait@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float CharacteristicsGlassesScore(FRsdk.Portrait.Characteristics* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?darkGlassesScore@Characteristics@Portrait@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float CharacteristicsDarkGlassesScore(FRsdk.Portrait.Characteristics* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?temporaryOcclusionsScore@Characteristics@Portrait@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float CharacteristicsTemporaryOcclusionsScore(FRsdk.Portrait.Characteristics* p0);

	/// <summary>
	/// Constructs a portrait feature test in the storage at p0 from the configuration at p1 and
	/// returns p0.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0Test@Feature@Portrait@FRsdk@@QAE@ABUConfiguration@2@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Portrait.Feature.Test* FeatureTestCreate(FRsdk.Portrait.Feature.Test* p0, FRsdk.Configuration* p1);

	/// <summary>
	/// Destructor of the feature test at p0. The storage stays allocated.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??1Test@Feature@Portrait@FRsdk@@QAE@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void FeatureTestDestroy(FRsdk.Portrait.Feature.Test* p0);

	/// <summary>
	/// Proposes a starting feature Set for the characteristics at p2. p1 is the Set pointer passed
	/// with the call, and the result is a Set pointer.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?proposeStart@Test@Feature@Portrait@FRsdk@@QAEPAVSet@23@PAV53@ABVCharacteristics@3@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Portrait.Feature.Set* FeatureTestProposeStart(FRsdk.Portrait.Feature.Test* p0, FRsdk.Portrait.Feature.Set* p1, FRsdk.Portrait.Characteristics* p2);

	/// <summary>
	/// Copy constructor for a feature Set: p0 becomes a copy of p1 and is returned.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0Set@Feature@Portrait@FRsdk@@QAE@ABV012@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Portrait.Feature.Set* FeatureSetCopy(FRsdk.Portrait.Feature.Set* p0, FRsdk.Portrait.Feature.Set* p1);

	/// <summary>
	/// Destructor of the feature Set at p0.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??1Set@Feature@Portrait@FRsdk@@QAE@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void FeatureSetDestroy(FRsdk.Portrait.Feature.Set* p0);

	/// <summary>
	/// Advances the Set at p0 and reports a one-byte bool through U1. FeatureSetDone and
	/// FeatureSetFeature read the Set's state between advances.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?advance@Set@Feature@Portrait@FRsdk@@QAE_NXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool FeatureSetAdvance(FRsdk.Portrait.Feature.Set* p0);

	/// <summary>
	/// Returns a plain int rather than a one-byte bool, so no U1 marshalling applies. Compare the
	/// result with zero.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?done@Set@Feature@Portrait@FRsdk@@QAEHXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int FeatureSetDone(FRsdk.Portrait.Feature.Set* p0);

	/// <summary>
	/// Current feature value as a double. On x86 it returns in the floating-point register, like
	/// the float getters.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?feature@Set@Feature@Portrait@FRsdk@@QBENXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe double FeatureSetFeature(FRsdk.Portrait.Feature.Set* p0);

	/// <summary>
	/// Constructs a portrait analyzer in the storage at p0 from the configuration at p1 and returns
	/// p0.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0Analyzer@Portrait@FRsdk@@QAE@ABUConfiguration@2@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Portrait.Analyzer* AnalyzerCreate(FRsdk.Portrait.Analyzer* p0, FRsdk.Configuration* p1);

	/// <summary>
	/// Destructor of the analyzer at p0. The storage itself is not freed.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??1Analyzer@Portrait@FRsdk@@QAE@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void AnalyzerDestroy(FRsdk.Portrait.Analyzer* p0);

	/// <summary>
	/// Process member of the analyzer at p0, taking a Characteristics pointer and the input at p2,
	/// and returning a Characteristics pointer.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?process@Analyzer@Portrait@FRsdk@@QAEABUCharacteristics@2@ABV52@ABV?$vector@CV?$allocator@C@std@@@std@@@std@@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Portrait.Characteristics* AnalyzerProcess(FRsdk.Portrait.Analyzer* p0, FRsdk.Portrait.Characteristics* p1, std.aa* p2);

	/// <summary>
	/// Same argument shape as AnalyzerProcess, bound to a different member.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?normalProcess@Analyzer@Portrait@FRsdk@@AAE?CT?$pair@VStats@?A0x2e4c7beb@@V?$shared_ptr@VCharacteristics@Portrait@FRsdk@@@std@@@std@@V?$vector@CV?$allocator@C@std@@@std@@@std@@ABV52@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Portrait.Characteristics* AnalyzerNormalProcess(FRsdk.Portrait.Analyzer* p0, FRsdk.Portrait.Characteristics* p1, std.aa* p2);

	/// <summary>
	/// Same argument shape as AnalyzerNormalProcess, bound to the sharp variant.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?sharpProcess@Analyzer@Portrait@FRsdk@@AAE?CT?$pair@VStats@?A0x2e4c7beb@@V?$shared_ptr@VCharacteristics@Portrait@FRsdk@@@std@@@std@@V?$vector@CV?$allocator@C@std@@@std@@@std@@ABV52@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Portrait.Characteristics* AnalyzerSharpProcess(FRsdk.Portrait.Analyzer* p0, FRsdk.Portrait.Characteristics* p1, std.aa* p2);

	/// <summary>
	/// Cdecl free function, so p0 is an ordinary argument, not this. Two image pointers are
	/// followed by the int p2.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?compose@?A0x8a2fe452@@YA?AVImage@FRsdk@@ABV23@0H@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Image* ComposeImages(FRsdk.Image* p0, FRsdk.Image* p1, int p2);

	/// <summary>
	/// Default constructor of PropertiesFeedback, run on the storage at p0 and returning p0. The
	/// load and save stubs take the constructed object.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0PropertiesFeedback@ImageIO@FRsdk@@QAE@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.ImageIO.PropertiesFeedback* PropertiesFeedbackCreate(FRsdk.ImageIO.PropertiesFeedback* p0);

	/// <summary>
	/// Free function returning an Image by value. p0 is caller storage that receives the loaded
	/// image and is returned; the source is the std.ag* overload of p1.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?load@@YA?AVImage@FRsdk@@ABV?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@PAVPropertiesFeedback@ImageIO@FRsdk@@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Image* LoadImage(FRsdk.Image* p0, std.ag* p1, FRsdk.ImageIO.PropertiesFeedback* p2);

	/// <summary>
	/// Same load with a std.z* source. The parameter type chooses between the two LoadImage
	/// overloads.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?load@@YA?AVImage@FRsdk@@ABV?$vector@CV?$allocator@C@std@@@std@@PAVPropertiesFeedback@ImageIO@FRsdk@@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Image* LoadImage(FRsdk.Image* p0, std.z* p1, FRsdk.ImageIO.PropertiesFeedback* p2);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_Syserror_map", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SyserrorMap(void* p0);

	/// <summary>
	/// Constructs an identification processor in the storage at p0 from the configuration at p1 and
	/// the population at p2. Both are read by const reference and must already be constructed.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0Processor@Identification@FRsdk@@QAE@ABUConfiguration@2@ABUPopulation@2@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Identification.Processor* IdentificationProcessorCreate(FRsdk.Identification.Processor* p0, FRsdk.Configuration* p1, FRsdk.Population* p2);

	/// <summary>
	/// Destructor of the identification processor at p0.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??1Processor@Identification@FRsdk@@QAE@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void IdentificationProcessorDestroy(FRsdk.Identification.Processor* p0);

	/// <summary>
	/// Identification from supplied data. The Score at p3 and the Feedback at p4 are passed by
	/// const reference, and p5 is an unsigned 32-bit count argument.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?identify@Processor@Identification@FRsdk@@QAEXV?$shared_ptr@V?$vector@CV?$allocator@C@std@@@std@@@std@@0ABVScore@2@ABUFeedback@23@K@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void IdentificationProcessorIdentify(FRsdk.Identification.Processor* p0, std.ac* p1, std.ac* p2, FRsdk.Score* p3, FRsdk.Identification.Feedback* p4, uint p5);

	/// <summary>
	/// Capture-device overload of identify, selected by the CaptureDevice* type of p1. Its Score,
	/// Feedback and trailing unsigned argument follow the same order as the data overload.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?identify@Processor@Identification@FRsdk@@QAEXV?$shared_ptr@VCaptureDevice@FRsdk@@@std@@ABVScore@2@ABUFeedback@23@K@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void IdentificationProcessorIdentify(FRsdk.Identification.Processor* p0, FRsdk.CaptureDevice* p1, FRsdk.Score* p2, FRsdk.Identification.Feedback* p3, uint p4);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?reduce@unsafe_math@@YA?AVScore@@ABV2@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.an* ReduceScore(std.an* p0, std.ag* p1);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "bswap", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ByteSwap(std.au* p0, std.an* p1);

	/// <summary>
	/// Constructs a TokenFace creator in the storage at p0 from the configuration at p1 and returns
	/// p0.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0Creator@TokenFace@ISO_19794_5@FRsdk@@QAE@ABUConfiguration@4@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.ISO_19794_5.TokenFace.Creator* TokenFaceCreatorCreate(FRsdk.ISO_19794_5.TokenFace.Creator* p0, FRsdk.Configuration* p1);

	/// <summary>
	/// Destructor of the TokenFace creator at p0.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??1Creator@TokenFace@ISO_19794_5@FRsdk@@QAE@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void TokenFaceCreatorDestroy(FRsdk.ISO_19794_5.TokenFace.Creator* p0);

	/// <summary>
	/// Create member taking image input. The std.aa* arguments carry the data, and the result comes
	/// back as a std.aa* pointer.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?create@Creator@TokenFace@ISO_19794_5@FRsdk@@QAE?AV?$vector@CV?$allocator@C@std@@@std@@ABV45@V?$shared_ptr@VImage@FRsdk@@@3@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.aa* TokenFaceCreatorCreateFromImage(FRsdk.ISO_19794_5.TokenFace.Creator* p0, std.aa* p1, std.aa* p2);

	/// <summary>
	/// Shape-image variant of the TokenFace create member, with the same pointer shape as the image
	/// variant.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?create@Creator@TokenFace@ISO_19794_5@FRsdk@@QAE?AV?$vector@CV?$allocator@C@std@@@std@@ABV45@V?$shared_ptr@VShapeImage@FRsdk@@@3@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.aa* TokenFaceCreatorCreateFromShapeImage(FRsdk.ISO_19794_5.TokenFace.Creator* p0, std.aa* p1, std.aa* p2);

	/// <summary>
	/// Copy constructor for a FullFrontal Compliance: p0 becomes a copy of p1 and is returned.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0Compliance@FullFrontal@ISO_19794_5@FRsdk@@QAE@ABV0123@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.ISO_19794_5.FullFrontal.Compliance* ComplianceCopy(FRsdk.ISO_19794_5.FullFrontal.Compliance* p0, FRsdk.ISO_19794_5.FullFrontal.Compliance* p1);

	/// <summary>
	/// Destructor of the Compliance at p0. Results built by FullFrontalTestRun are released with
	/// it.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??1Compliance@FullFrontal@ISO_19794_5@FRsdk@@QAE@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ComplianceDestroy(FRsdk.ISO_19794_5.FullFrontal.Compliance* p0);

	/// <summary>
	/// Binds the same entry point as ComplianceTest below, so the two stubs are interchangeable.
	/// The one-byte bool is read through U1.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?test@Test@FullFrontal@ISO_19794_5@FRsdk@@QAE_NXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool ComplianceIsCompliant(FRsdk.ISO_19794_5.FullFrontal.Compliance* p0);

	/// <summary>
	/// Same entry point as ComplianceIsCompliant, declared under a second name.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?test@Test@FullFrontal@ISO_19794_5@FRsdk@@QAE_NXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool ComplianceTest(FRsdk.ISO_19794_5.FullFrontal.Compliance* p0);

	/// <summary>
	/// Each of the stubs from here to ComplianceRediScore binds the test member of a different
	/// nested class, passing the Compliance pointer as this. Each returns a one-byte bool.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?test@Unknown@FullFrontal@ISO_19794_5@FRsdk@@QAE_NXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool ComplianceUnknown(FRsdk.ISO_19794_5.FullFrontal.Compliance* p0);

	/// <summary>
	/// Yaw check in the Offside group. The pitch and roll checks follow it with the same signature.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?test@OffsideYaw@FullFrontal@ISO_19794_5@FRsdk@@QAE_NXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool ComplianceOffsideYaw(FRsdk.ISO_19794_5.FullFrontal.Compliance* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?test@OffsidePitch@FullFrontal@ISO_19794_5@FRsdk@@QAE_NXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool ComplianceOffsidePitch(FRsdk.ISO_19794_5.FullFrontal.Compliance* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?test@OffsideRoll@FullFrontal@ISO_19794_5@FRsdk@@QAE_NXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool ComplianceOffsideRoll(FRsdk.ISO_19794_5.FullFrontal.Compliance* p0);

	/// <summary>
	/// Yaw check in the Eyelevel group, the counterpart of the Offside yaw check.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?test@EyelevelYaw@FullFrontal@ISO_19794_5@FRsdk@@QAE_NXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool ComplianceEyelevelYaw(FRsdk.ISO_19794_5.FullFrontal.Compliance* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?test@EyelevelPitch@FullFrontal@ISO_19794_5@FRsdk@@QAE_NXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool ComplianceEyelevelPitch(FRsdk.ISO_19794_5.FullFrontal.Compliance* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?test@EyelevelRoll@FullFrontal@ISO_19794_5@FRsdk@@QAE_NXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool ComplianceEyelevelRoll(FRsdk.ISO_19794_5.FullFrontal.Compliance* p0);

	/// <summary>
	/// Horizontal position check, followed by separate left and right vertical checks.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?test@XPosition@FullFrontal@ISO_19794_5@FRsdk@@QAE_NXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool ComplianceXPosition(FRsdk.ISO_19794_5.FullFrontal.Compliance* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?test@LeftYPosition@FullFrontal@ISO_19794_5@FRsdk@@QAE_NXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool ComplianceLeftYPosition(FRsdk.ISO_19794_5.FullFrontal.Compliance* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?test@RightYPosition@FullFrontal@ISO_19794_5@FRsdk@@QAE_NXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool ComplianceRightYPosition(FRsdk.ISO_19794_5.FullFrontal.Compliance* p0);

	/// <summary>
	/// Width check. With ComplianceHeight and ComplianceAspect it forms the size group.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?test@Width@FullFrontal@ISO_19794_5@FRsdk@@QAE_NXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool ComplianceWidth(FRsdk.ISO_19794_5.FullFrontal.Compliance* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?test@Height@FullFrontal@ISO_19794_5@FRsdk@@QAE_NXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool ComplianceHeight(FRsdk.ISO_19794_5.FullFrontal.Compliance* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?test@Aspect@FullFrontal@ISO_19794_5@FRsdk@@QAE_NXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool ComplianceAspect(FRsdk.ISO_19794_5.FullFrontal.Compliance* p0);

	/// <summary>
	/// Grey-scale check, one byte wide like every other check here.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?test@GreyScale@FullFrontal@ISO_19794_5@FRsdk@@QAE_NXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool ComplianceGreyScale(FRsdk.ISO_19794_5.FullFrontal.Compliance* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?test@Image@FullFrontal@ISO_19794_5@FRsdk@@QAE_NXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool ComplianceImage(FRsdk.ISO_19794_5.FullFrontal.Compliance* p0);

	/// <summary>
	/// From here the checks follow the portrait score getters: focus, illuminant, sharpness, pose,
	/// eyes, range, red-eye correction and redi.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?test@FocusScore@FullFrontal@ISO_19794_5@FRsdk@@QAE_NXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool ComplianceFocusScore(FRsdk.ISO_19794_5.FullFrontal.Compliance* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?test@IlluminantScore@FullFrontal@ISO_19794_5@FRsdk@@QAE_NXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool ComplianceIlluminantScore(FRsdk.ISO_19794_5.FullFrontal.Compliance* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?test@SharpnessScore@FullFrontal@ISO_19794_5@FRsdk@@QAE_NXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool ComplianceSharpnessScore(FRsdk.ISO_19794_5.FullFrontal.Compliance* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?test@PoseScore@FullFrontal@ISO_19794_5@FRsdk@@QAE_NXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool CompliancePoseScore(FRsdk.ISO_19794_5.FullFrontal.Compliance* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?test@LeftEyeScore@FullFrontal@ISO_19794_5@FRsdk@@QAE_NXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool ComplianceLeftEyeScore(FRsdk.ISO_19794_5.FullFrontal.Compliance* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?test@RightEyeScore@FullFrontal@ISO_19794_5@FRsdk@@QAE_NXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool ComplianceRightEyeScore(FRsdk.ISO_19794_5.FullFrontal.Compliance* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?test@RangeScore@FullFrontal@ISO_19794_5@FRsdk@@QAE_NXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool ComplianceRangeScore(FRsdk.ISO_19794_5.FullFrontal.Compliance* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?test@RedEyeCorrectionScore@FullFrontal@ISO_19794_5@FRsdk@@QAE_NXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool ComplianceRedEyeCorrectionScore(FRsdk.ISO_19794_5.FullFrontal.Compliance* p0);

	/// <summary>
	/// Last of the per-check stubs. Like the others, it needs a constructed Compliance, typically
	/// from FullFrontalTestRun.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?test@RediScore@FullFrontal@ISO_19794_5@FRsdk@@QAE_NXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool ComplianceRediScore(FRsdk.ISO_19794_5.FullFrontal.Compliance* p0);

	/// <summary>
	/// Constructs a FullFrontal test in the storage at p0 from the configuration at p1 and returns
	/// p0.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0Test@FullFrontal@ISO_19794_5@FRsdk@@QAE@ABUConfiguration@5@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.ISO_19794_5.FullFrontal.Test* FullFrontalTestCreate(FRsdk.ISO_19794_5.FullFrontal.Test* p0, FRsdk.Configuration* p1);

	/// <summary>
	/// Destructor of the FullFrontal test at p0.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??1Test@FullFrontal@ISO_19794_5@FRsdk@@QAE@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void FullFrontalTestDestroy(FRsdk.ISO_19794_5.FullFrontal.Test* p0);

	/// <summary>
	/// The native member returns a Compliance by value. p1 is caller storage for that result and is
	/// returned, p2 holds the characteristics to test, and the result is later released with
	/// ComplianceDestroy.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?test@FullFrontal@ISO_19794_5@FRsdk@@QBE?AVCompliance@123@ABVCharacteristics@Portrait@3@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.ISO_19794_5.FullFrontal.Compliance* FullFrontalTestRun(FRsdk.ISO_19794_5.FullFrontal.Test* p0, FRsdk.ISO_19794_5.FullFrontal.Compliance* p1, FRsdk.Portrait.Characteristics* p2);

	/// <summary>
	/// The entry point is the default constructor of Boundaries.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0Boundaries@FullFrontal@ISO_19794_5@FRsdk@@QAE@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.ISO_19794_5.FullFrontal.Boundaries* FullFrontalTestBoundaries(FRsdk.ISO_19794_5.FullFrontal.Test* p0, FRsdk.ISO_19794_5.FullFrontal.Boundaries* p1);

	/// <summary>
	/// Assignment operator for Boundaries: p0 must already be constructed, takes the values of p1,
	/// and is returned.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??4Boundaries@FullFrontal@ISO_19794_5@FRsdk@@QAEAAU0123@ABU0123@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.ISO_19794_5.FullFrontal.Boundaries* BoundariesAssign(FRsdk.ISO_19794_5.FullFrontal.Boundaries* p0, FRsdk.ISO_19794_5.FullFrontal.Boundaries* p1);

	/// <summary>
	/// Destructor of the Boundaries at p0.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??1Boundaries@FullFrontal@ISO_19794_5@FRsdk@@QAE@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void BoundariesDestroy(FRsdk.ISO_19794_5.FullFrontal.Boundaries* p0);

	/// <summary>
	/// Float getter on the Boundaries at p0, returned through the floating-point register. The
	/// getters that follow come in yaw, pitch and roll triples for each score.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?yawGreek_(Score)FocusScore@Boundaries@FullFrontal@ISO_19794_5@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float BoundariesFocusScoreYaw(FRsdk.ISO_19794_5.FullFrontal.Boundaries* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?pitchGreek_(Score)FocusScore@Boundaries@FullFrontal@ISO_19794_5@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float BoundariesFocusScorePitch(FRsdk.ISO_19794_5.FullFrontal.Boundaries* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?rollGreek_(Score)FocusScore@Boundaries@FullFrontal@ISO_19794_5@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float BoundariesFocusScoreRoll(FRsdk.ISO_19794_5.FullFrontal.Boundaries* p0);

	/// <summary>
	/// Yaw, pitch and roll triple for the illuminant score, with the same float shape as the focus
	/// triple.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?yawGreek_(Score)IlluminantScore@Boundaries@FullFrontal@ISO_19794_5@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float BoundariesIlluminantScoreYaw(FRsdk.ISO_19794_5.FullFrontal.Boundaries* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?pitchGreek_(Score)IlluminantScore@Boundaries@FullFrontal@ISO_19794_5@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float BoundariesIlluminantScorePitch(FRsdk.ISO_19794_5.FullFrontal.Boundaries* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?rollGreek_(Score)IlluminantScore@Boundaries@FullFrontal@ISO_19794_5@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float BoundariesIlluminantScoreRoll(FRsdk.ISO_19794_5.FullFrontal.Boundaries* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?yawGreek_(Score)SharpnessScore@Boundaries@FullFrontal@ISO_19794_5@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float BoundariesSharpnessScoreYaw(FRsdk.ISO_19794_5.FullFrontal.Boundaries* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?pitchGreek_(Score)SharpnessScore@Boundaries@FullFrontal@ISO_19794_5@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float BoundariesSharpnessScorePitch(FRsdk.ISO_19794_5.FullFrontal.Boundaries* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?rollGreek_(Score)SharpnessScore@Boundaries@FullFrontal@ISO_19794_5@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float BoundariesSharpnessScoreRoll(FRsdk.ISO_19794_5.FullFrontal.Boundaries* p0);

	/// <summary>
	/// Triple for the pose score, read like the other boundary triples.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?yawGreek_(Score)PoseScore@Boundaries@FullFrontal@ISO_19794_5@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float BoundariesPoseScoreYaw(FRsdk.ISO_19794_5.FullFrontal.Boundaries* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?pitchGreek_(Score)PoseScore@Boundaries@FullFrontal@ISO_19794_5@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float BoundariesPoseScorePitch(FRsdk.ISO_19794_5.FullFrontal.Boundaries* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?rollGreek_(Score)PoseScore@Boundaries@FullFrontal@ISO_19794_5@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float BoundariesPoseScoreRoll(FRsdk.ISO_19794_5.FullFrontal.Boundaries* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?yawGreek_(Score)LeftEyeScore@Boundaries@FullFrontal@ISO_19794_5@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float BoundariesLeftEyeScoreYaw(FRsdk.ISO_19794_5.FullFrontal.Boundaries* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?pitchGreek_(Score)LeftEyeScore@Boundaries@FullFrontal@ISO_19794_5@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float BoundariesLeftEyeScorePitch(FRsdk.ISO_19794_5.FullFrontal.Boundaries* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?rollGreek_(Score)LeftEyeScore@Boundaries@FullFrontal@ISO_19794_5@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float BoundariesLeftEyeScoreRoll(FRsdk.ISO_19794_5.FullFrontal.Boundaries* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?yawGreek_(Score)RightEyeScore@Boundaries@FullFrontal@ISO_19794_5@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float BoundariesRightEyeScoreYaw(FRsdk.ISO_19794_5.FullFrontal.Boundaries* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?pitchGreek_(Score)RightEyeScore@Boundaries@FullFrontal@ISO_19794_5@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float BoundariesRightEyeScorePitch(FRsdk.ISO_19794_5.FullFrontal.Boundaries* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?rollGreek_(Score)RightEyeScore@Boundaries@FullFrontal@ISO_19794_5@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float BoundariesRightEyeScoreRoll(FRsdk.ISO_19794_5.FullFrontal.Boundaries* p0);

	/// <summary>
	/// Triple for the range score.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?yawGreek_(Score)RangeScore@Boundaries@FullFrontal@ISO_19794_5@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float BoundariesRangeScoreYaw(FRsdk.ISO_19794_5.FullFrontal.Boundaries* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?pitchGreek_(Score)RangeScore@Boundaries@FullFrontal@ISO_19794_5@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float BoundariesRangeScorePitch(FRsdk.ISO_19794_5.FullFrontal.Boundaries* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?rollGreek_(Score)RangeScore@Boundaries@FullFrontal@ISO_19794_5@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float BoundariesRangeScoreRoll(FRsdk.ISO_19794_5.FullFrontal.Boundaries* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?yawGreek_(Score)RedEyeCorrectionScore@Boundaries@FullFrontal@ISO_19794_5@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float BoundariesRedEyeCorrectionScoreYaw(FRsdk.ISO_19794_5.FullFrontal.Boundaries* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?pitchGreek_(Score)RedEyeCorrectionScore@Boundaries@FullFrontal@ISO_19794_5@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float BoundariesRedEyeCorrectionScorePitch(FRsdk.ISO_19794_5.FullFrontal.Boundaries* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?rollGreek_(Score)RedEyeCorrectionScore@Boundaries@FullFrontal@ISO_19794_5@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float BoundariesRedEyeCorrectionScoreRoll(FRsdk.ISO_19794_5.FullFrontal.Boundaries* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?yawGreek_(Score)RediScore@Boundaries@FullFrontal@ISO_19794_5@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float BoundariesRediScoreYaw(FRsdk.ISO_19794_5.FullFrontal.Boundaries* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?pitchGreek_(Score)RediScore@Boundaries@FullFrontal@ISO_19794_5@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float BoundariesRediScorePitch(FRsdk.ISO_19794_5.FullFrontal.Boundaries* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?rollGreek_(Score)RediScore@Boundaries@FullFrontal@ISO_19794_5@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float BoundariesRediScoreRoll(FRsdk.ISO_19794_5.FullFrontal.Boundaries* p0);

	/// <summary>
	/// Triple for grey scale.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?yawGreek_(Score)GreyScale@Boundaries@FullFrontal@ISO_19794_5@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float BoundariesGreyScaleYaw(FRsdk.ISO_19794_5.FullFrontal.Boundaries* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?pitchGreek_(Score)GreyScale@Boundaries@FullFrontal@ISO_19794_5@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float BoundariesGreyScalePitch(FRsdk.ISO_19794_5.FullFrontal.Boundaries* p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?rollGreek_(Score)GreyScale@Boundaries@FullFrontal@ISO_19794_5@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float BoundariesGreyScaleRoll(FRsdk.ISO_19794_5.FullFrontal.Boundaries* p0);

	/// <summary>
	/// Yaw getter for the image boundary. Like the others, it takes only the Boundaries pointer.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?yawGreek_(Score)Image@Boundaries@FullFrontal@ISO_19794_5@FRsdk@@QBEMXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float BoundariesImageYaw(FRsdk.ISO_19794_5.FullFrontal.Boundaries* p0);

	/// <summary>
	/// Constructs a FullFrontal creator in the storage at p0 from the configuration at p1 and
	/// returns p0.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0Creator@FullFrontal@ISO_19794_5@FRsdk@@QAE@ABUConfiguration@5@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.ISO_19794_5.FullFrontal.Creator* FullFrontalCreatorCreate(FRsdk.ISO_19794_5.FullFrontal.Creator* p0, FRsdk.Configuration* p1);

	/// <summary>
	/// Destructor of the FullFrontal creator at p0.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??1Creator@FullFrontal@ISO_19794_5@FRsdk@@QAE@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void FullFrontalCreatorDestroy(FRsdk.ISO_19794_5.FullFrontal.Creator* p0);

	/// <summary>
	/// Overload of create with two extra float arguments. The shorter overload below omits them,
	/// and the float parameters select this one.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?create@Creator@FullFrontal@ISO_19794_5@FRsdk@@QAE?AV?$vector@CV?$allocator@C@std@@@std@@ABV45@V?$shared_ptr@VImage@FRsdk@@@3@MM@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.aa* FullFrontalCreatorCreateToken(FRsdk.ISO_19794_5.FullFrontal.Creator* p0, std.aa* p1, std.aa* p2, float p3, float p4);

	/// <summary>
	/// Create overload without the two floats, taking the creator and two std.aa* arguments.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?create@Creator@FullFrontal@ISO_19794_5@FRsdk@@QAE?AV?$vector@CV?$allocator@C@std@@@std@@ABV45@V?$shared_ptr@VImage@FRsdk@@@3@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.aa* FullFrontalCreatorCreateToken(FRsdk.ISO_19794_5.FullFrontal.Creator* p0, std.aa* p1, std.aa* p2);

	/// <summary>
	/// Copy constructor for Configuration: p0 becomes a copy of the configuration at p1 and is
	/// returned.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0Configuration@FRsdk@@QAE@ABV01@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Configuration* ConfigurationCreate(FRsdk.Configuration* p0, FRsdk.Configuration* p1);

	/// <summary>
	/// Builds a Configuration in p0 from a string passed by const reference, here through the
	/// std.ag* overload.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0Configuration@FRsdk@@QAE@ABV?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Configuration* ConfigurationCreate(FRsdk.Configuration* p0, std.ag* p1);

	/// <summary>
	/// Builds a Configuration in p0 from the std.z* argument. The parameter type selects this
	/// overload.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0Configuration@FRsdk@@QAE@ABV?$vector@CV?$allocator@C@std@@@std@@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Configuration* ConfigurationCreate(FRsdk.Configuration* p0, std.z* p1);

	/// <summary>
	/// Destructor of the configuration at p0. Processors and finders created from it receive it by
	/// const reference during their construction.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??1Configuration@FRsdk@@QAE@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ConfigurationDestroy(FRsdk.Configuration* p0);

	/// <summary>
	/// Assignment-style operator on the configuration at p0, taking and returning a std.z* value.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??4Configuration@FRsdk@@QAE?AV?$vector@CV?$allocator@C@std@@@std@@ABV45@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.z* ConfigurationAssign(FRsdk.Configuration* p0, std.z* p1);

	/// <summary>
	/// Get member of the configuration at p0, returning a std.z* result built from the arguments p1
	/// and p2.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?get@Configuration@FRsdk@@QBE?AV?$vector@CV?$allocator@C@std@@@std@@V45@0@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.z* ConfigurationGet(FRsdk.Configuration* p0, std.z* p1, std.z* p2);

	/// <summary>
	/// Two-argument set on the configuration at p0. The single-argument form follows under its own
	/// name.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?set@Configuration@FRsdk@@QAEXV?$vector@CV?$allocator@C@std@@@std@@0@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ConfigurationSet(FRsdk.Configuration* p0, std.z* p1, std.z* p2);

	/// <summary>
	/// Single-argument set, separate from ConfigurationSet because both would otherwise have the
	/// same name and differ only in arity.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?set@Configuration@FRsdk@@QAEXV?$vector@CV?$allocator@C@std@@@std@@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ConfigurationSetSingle(FRsdk.Configuration* p0, std.z* p1);

	/// <summary>
	/// Get member returning a std.ba* result, with p1 passed as the result slot.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?get@Configuration@FRsdk@@QBE?AV?$vector@UInner@Node@?A0x5c6150ce@@V?$allocator@UInner@Node@?A0x5c6150ce@@@2@@std@@PBC@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.ba* ConfigurationGetNodes(FRsdk.Configuration* p0, std.ba* p1);

	/// <summary>
	/// Constructs a face finder in the storage at p0 from the configuration at p1 and returns p0.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0Finder@Face@FRsdk@@QAE@ABUConfiguration@2@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Face.Finder* FaceFinderCreate(FRsdk.Face.Finder* p0, FRsdk.Configuration* p1);

	/// <summary>
	/// Destructor of the face finder at p0.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??1Finder@Face@FRsdk@@QAE@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void FaceFinderDestroy(FRsdk.Face.Finder* p0);

	/// <summary>
	/// Searches the image at p2 with the finder at p0. Two floats and four ints follow in the order
	/// the entry point declares, and p1 is the std.ai* slot that is also returned.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?process@Finder@Face@FRsdk@@QAE?CVLocation@23@ABVImage@3@MMHHHH@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.ai* FaceFinderProcess(FRsdk.Face.Finder* p0, std.ai* p1, FRsdk.Image* p2, float p3, float p4, int p5, int p6, int p7, int p8);

	/// <summary>
	/// Constructs a face tracker in the storage at p0 from the configuration at p1 and returns p0.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0Tracker@Face@FRsdk@@QAE@ABUConfiguration@2@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Face.Tracker* FaceTrackerCreate(FRsdk.Face.Tracker* p0, FRsdk.Configuration* p1);

	/// <summary>
	/// Destructor of the face tracker at p0.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??1Tracker@Face@FRsdk@@QAE@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void FaceTrackerDestroy(FRsdk.Face.Tracker* p0);

	/// <summary>
	/// Tracker process with an extra unsigned int pointer. The value behind p3 is passed by address
	/// rather than by value.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?process@Tracker@Face@FRsdk@@QAE?AV?$vector@CV?$allocator@C@std@@@std@@ABV35@ABVImage@3@PAI@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.be* FaceTrackerProcessWithCount(FRsdk.Face.Tracker* p0, std.be* p1, FRsdk.Image* p2, uint* p3);

	/// <summary>
	/// Tracker process without the count pointer. Otherwise it has the same shape as
	/// FaceTrackerProcessWithCount.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?process@Tracker@Face@FRsdk@@QAE?AV?$vector@CV?$allocator@C@std@@@std@@ABV35@ABVImage@3@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.be* FaceTrackerProcess(FRsdk.Face.Tracker* p0, std.be* p1, FRsdk.Image* p2);

	/// <summary>
	/// Constructs an FIR builder in the storage at p0 from the configuration at p1 and returns p0.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0FIRBuilder@FRsdk@@QAE@ABUConfiguration@1@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.FIRBuilder* FirBuilderCreate(FRsdk.FIRBuilder* p0, FRsdk.Configuration* p1);

	/// <summary>
	/// Destructor of the FIR builder at p0.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??1FIRBuilder@FRsdk@@QAE@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void FirBuilderDestroy(FRsdk.FIRBuilder* p0);

	/// <summary>
	/// Build overload that takes the address of a byte pointer rather than the pointer itself. The
	/// caller passes &amp;ptr as p2.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?create@FIRBuilder@FRsdk@@QBE?AVFIR@2@PAPBE@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.FIR* FirBuilderBuild(FRsdk.FIRBuilder* p0, FRsdk.FIR* p1, byte** p2);

	/// <summary>
	/// Build overload whose input is the std.ag* argument.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?create@FIRBuilder@FRsdk@@QBE?AVFIR@2@V?$vector@CV?$allocator@C@std@@@std@@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.FIR* FirBuilderBuild(FRsdk.FIRBuilder* p0, FRsdk.FIR* p1, std.ag* p2);

	/// <summary>
	/// Pointer-and-length build: p2 points at p3 bytes of input. With p3 = 1024, bytes p2[0]
	/// through p2[1023] are read. The FIR is returned by value, so p1 is the hidden result slot and
	/// is returned.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?create@FIRBuilder@FRsdk@@QBE?AVFIR@2@PBEI@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.FIR* FirBuilderBuild(FRsdk.FIRBuilder* p0, FRsdk.FIR* p1, byte* p2, uint p3);

	/// <summary>
	/// Constructs a lens distortion corrector in the storage at p0 from the configuration at p1. It
	/// also takes a float pointer, two unsigned ints and two ints in the entry point's order.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0LenseDistortionCorrector@FRsdk@@QAE@ABUConfiguration@1@PAMIIHH@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.LenseDistortionCorrector* LenseDistortionCorrectorCreate(FRsdk.LenseDistortionCorrector* p0, FRsdk.Configuration* p1, float* p2, uint p3, uint p4, int p5, int p6);

	/// <summary>
	/// The native member returns an Image by value. p1 is the result slot and is returned, and p2
	/// is the input image.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?process@LenseDistortionCorrector@FRsdk@@QAE?AVImage@2@ABV23@0@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Image* LenseDistortionCorrectorProcess(FRsdk.LenseDistortionCorrector* p0, FRsdk.Image* p1, FRsdk.Image* p2);

	/// <summary>
	/// Constructs a facial matching engine in the storage at p0 from the configuration at p1 and
	/// returns p0.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0FacialMatchingEngine@FRsdk@@QAE@ABUConfiguration@1@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.FacialMatchingEngine* FacialMatchingEngineCreate(FRsdk.FacialMatchingEngine* p0, FRsdk.Configuration* p1);

	/// <summary>
	/// Destructor of the matching engine at p0.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??1FacialMatchingEngine@FRsdk@@QAE@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void FacialMatchingEngineDestroy(FRsdk.FacialMatchingEngine* p0);

	/// <summary>
	/// Compare overload that takes a population as its last argument. The FRsdk.Population* type of
	/// p3 selects it over the FIR-to-FIR form.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?compare@FacialMatchingEngine@FRsdk@@QBE?AVComparison@span@31@ABVFIR@2@0@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Comparison* FacialMatchingEngineCompare(FRsdk.FacialMatchingEngine* p0, FRsdk.Comparison* p1, FRsdk.FIR* p2, FRsdk.Population* p3);

	/// <summary>
	/// Compares two FIRs. The Score is returned by value, so p1 is caller storage for it and is
	/// returned, and p2 and p3 are the two records.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?compare@FacialMatchingEngine@FRsdk@@QBE?AVScore@2@ABVFIR@2@0@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Score* FacialMatchingEngineCompare(FRsdk.FacialMatchingEngine* p0, FRsdk.Score* p1, FRsdk.FIR* p2, FRsdk.FIR* p3);

	/// <summary>
	/// Identify member: the FIR at p2 is compared against the population at p3 using the Score at
	/// p4. p5 is an unsigned count, and p1 receives the Imposter result.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?identify@FacialMatchingEngine@FRsdk@@QBE?AVImposter@identification@3@ABVFIR@2@ABVPopulation@2@ABVScore@2@I@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Imposter* FacialMatchingEngineIdentify(FRsdk.FacialMatchingEngine* p0, FRsdk.Imposter* p1, FRsdk.FIR* p2, FRsdk.Population* p3, FRsdk.Score* p4, uint p5);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "??2@YAPAXI@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* Allocate(int p0);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?compress@ShapeImage@FRsdk@@QBE?AV?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@ABV?$vector@CV?$allocator@C@std@@@std@@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.ShapeImage* ShapeImageCompress(FRsdk.ShapeImage* p0, std.ag* p1);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?compress@ShapeImage@FRsdk@@QBE?AV?$vector@CV?$allocator@C@std@@@std@@V45@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.ShapeImage* ShapeImageCompress(FRsdk.ShapeImage* p0, std.z* p1);

	/// <summary>
	/// Binds the Population assignment operator, even though it shares the PopulationCreate name
	/// with the constructor below. p0 must already be a constructed population.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??4Population@FRsdk@@QAEAAV01@ABV01@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Population* PopulationCreate(FRsdk.Population* p0, FRsdk.Population* p1);

	/// <summary>
	/// Constructs a Population in the storage at p0 from the configuration at p1 and returns p0.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0Population@FRsdk@@QAE@ABUConfiguration@1@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Population* PopulationCreate(FRsdk.Population* p0, FRsdk.Configuration* p1);

	/// <summary>
	/// Clear member of the population at p0, taking no further arguments.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?clear@Population@FRsdk@@QAEXXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void PopulationClear(FRsdk.Population* p0);

	/// <summary>
	/// Adds the FIR at p1 to the population at p0 under the identifier at p2. Both are passed by
	/// const reference.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?add@Population@FRsdk@@QAEXABVFIR@2@ABV?$vector@CV?$allocator@C@std@@@std@@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void PopulationAdd(FRsdk.Population* p0, FRsdk.FIR* p1, std.z* p2);

	/// <summary>
	/// Removes the entry whose identifier is at p1 from the population at p0.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?remove@Population@FRsdk@@QAEXABV?$vector@CV?$allocator@C@std@@@std@@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void PopulationRemove(FRsdk.Population* p0, std.z* p1);

	/// <summary>
	/// Looks up an FIR by the identifier at p2. The FIR is returned by value, so p1 is caller
	/// storage for it and is returned.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?getByIdentifier@Population@FRsdk@@QBE?AVFIR@2@ABVFIR@2@ABV?$vector@CV?$allocator@C@std@@@std@@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.FIR* PopulationGetByIdentifier(FRsdk.Population* p0, FRsdk.FIR* p1, std.z* p2);

	/// <summary>
	/// Assignment operator for FIR: p0 must be constructed, takes the value of p1, and is returned.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??4FIR@FRsdk@@QAEAAV01@ABV01@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.FIR* FirAssign(FRsdk.FIR* p0, FRsdk.FIR* p1);

	/// <summary>
	/// Destructor of the FIR at p0. Results from the build and lookup stubs are released with it.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??1FIR@FRsdk@@QAE@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void FirDestroy(FRsdk.FIR* p0);

	/// <summary>
	/// Size of the FIR at p0 as an unsigned 32-bit value.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?size@FIR@FRsdk@@QBEIXZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint FirSize(FRsdk.FIR* p0);

	/// <summary>
	/// Returns the FIR at p0 as a string, with p1 as the std.z* result slot.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?asCircleString@FIR@FRsdk@@QBE?AV?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@ABV42@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.z* FirAsCircleString(FRsdk.FIR* p0, std.z* p1);

	/// <summary>
	/// Assigns the FIR at p0 from a string passed by const reference, the std.au* overload.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?assignCircleString@FIR@FRsdk@@QAEXABV?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void FirAssignCircleString(FRsdk.FIR* p0, std.au* p1);

	/// <summary>
	/// Overload taking a character pointer. p1 must point at bytes ending with a zero byte, since
	/// the native side receives only the pointer and no length.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?assignCircleString@FIR@FRsdk@@QAEXPBD@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void FirAssignCircleString(FRsdk.FIR* p0, byte* p1);

	/// <summary>
	/// Writes through p1, the address of a byte pointer, for the FIR at p0.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?asCircleBytes@FIR@FRsdk@@QAEXAPBEI@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void FirAsCircleBytes(FRsdk.FIR* p0, byte** p1);

	/// <summary>
	/// Stamps the image at p0 using the string at p1 and the int p2. Cdecl, because it is a free
	/// function.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?stamp@ImageIO@FRsdk@@YAXABVImage@2@ABV?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@H@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ImageStamp(FRsdk.Image* p0, std.au* p1, int p2);

	/// <summary>
	/// Loads an image from the string argument at p1. The Image is returned by value into p0, which
	/// is returned.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?loadWithUuid@@YA?AVImage@FRsdk@@ABV?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@PAVPropertiesFeedback@ImageIO@1@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Image* LoadWithUuidFromPath(FRsdk.Image* p0, std.ag* p1, FRsdk.ImageIO.PropertiesFeedback* p2);

	/// <summary>
	/// Constructs a verification processor in the storage at p0 from the configuration at p1 and
	/// returns p0.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0Processor@Verification@FRsdk@@QAE@ABUConfiguration@2@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Verification.Processor* VerificationProcessorCreate(FRsdk.Verification.Processor* p0, FRsdk.Configuration* p1);

	/// <summary>
	/// Destructor of the verification processor at p0.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??1Processor@Verification@FRsdk@@QAE@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void VerificationProcessorDestroy(FRsdk.Verification.Processor* p0);

	/// <summary>
	/// Verification from supplied data against the reference FIR at p3 with the Score at p4. The
	/// Feedback at p5 is passed by const reference.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?verify@Processor@Verification@FRsdk@@QAEXV?$shared_ptr@V?$vector@CV?$allocator@C@std@@@std@@@std@@0ABVFIR@2@ABVScore@2@ABUFeedback@23@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void VerificationProcessorVerify(FRsdk.Verification.Processor* p0, std.ac* p1, std.ac* p2, FRsdk.FIR* p3, FRsdk.Score* p4, FRsdk.Verification.Feedback* p5);

	/// <summary>
	/// Capture-device overload of verify, selected by the CaptureDevice* type of p1. The FIR, Score
	/// and Feedback follow in the same order.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?verify@Processor@Verification@FRsdk@@QAEXV?$shared_ptr@VCaptureDevice@FRsdk@@@std@@ABVFIR@2@ABVScore@2@ABUFeedback@23@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void VerificationProcessorVerify(FRsdk.Verification.Processor* p0, FRsdk.CaptureDevice* p1, FRsdk.FIR* p2, FRsdk.Score* p3, FRsdk.Verification.Feedback* p4);

	/// <summary>
	/// Shares its entry point with the overload below. Only the type of p1 differs, std.z* here.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "??_Charfmt@std@@YAHAAHPBDAAH1@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int CharFormat(FRsdk.Image* p0, std.z* p1, int p2);

	/// <summary>
	/// std.au* variant of CharFormat, bound to the same entry point.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "??_Charfmt@std@@YAHAAHPBDAAH1@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int CharFormat(FRsdk.Image* p0, std.au* p1, int p2);

	/// <summary>
	/// Loads from a buffer: p1 points at p2 bytes. The ulong matches the native 64-bit unsigned
	/// length even in a 32-bit process, so the length cannot be passed as a uint.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?loadWithFlip@@YA?AVImage@FRsdk@@PBD_KPAVPropertiesFeedback@ImageIO@1@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Image* LoadWithFlip(FRsdk.Image* p0, sbyte* p1, ulong p2, FRsdk.ImageIO.PropertiesFeedback* p3);

	/// <summary>
	/// Loads with flip from the string argument. The Image is returned by value into p0.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?loadWithFlip@@YA?AVImage@FRsdk@@ABV?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@PAVPropertiesFeedback@ImageIO@1@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Image* LoadWithFlip(FRsdk.Image* p0, std.ag* p1, FRsdk.ImageIO.PropertiesFeedback* p2);

	/// <summary>
	/// Loads with flip from the std.z* argument, otherwise the same as the string form.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?loadWithFlip@@YA?AVImage@FRsdk@@ABV?$vector@CV?$allocator@C@std@@@std@@PAVPropertiesFeedback@ImageIO@1@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Image* LoadWithFlip(FRsdk.Image* p0, std.z* p1, FRsdk.ImageIO.PropertiesFeedback* p2);

	/// <summary>
	/// Creates JPEG properties for the image at p1, with p2 and p3 as further arguments. The result
	/// is written to the properties slot p0 and returned.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?createProperties@Image@Jpeg@PropertiesGenerator@ImageIO_Impl@FRsdk@@QAE?AUProperties@Jpeg@FRsdk@@ABVImage@4@V?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@H@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Jpeg.Properties* CreateJpegProperties(FRsdk.Jpeg.Properties* p0, FRsdk.Image* p1, std.au* p2, int p3);

	/// <summary>
	/// Removes a stamp from the image at p0, identified by the argument at p1.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?removeStamp@ImageIO@FRsdk@@YAXBAV?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void RemoveStamp(FRsdk.Image* p0, std.z* p1);

	/// <summary>
	/// Loads with UUID from the std.z* buffer. The Image is returned by value into p0.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?loadWithUuid@@YA?AVImage@FRsdk@@ABV?$vector@CV?$allocator@C@std@@@std@@PAVPropertiesFeedback@ImageIO@1@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Image* LoadWithUuidFromBuffer(FRsdk.Image* p0, std.z* p1, FRsdk.ImageIO.PropertiesFeedback* p2);

	/// <summary>
	/// Static member, hence Cdecl and no this. p0 receives the Image returned by value, p1 is a
	/// source image, p2 points at Rgb data, and three ints follow.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?create@Image@FRsdk@@SA?AV12@ABV12@ABURgb@1@HHH@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Image* ImageCreateFromRgb(FRsdk.Image* p0, FRsdk.Image* p1, FRsdk.Rgb* p2, int p3, int p4, int p5);

	/// <summary>
	/// Constructs an eyes finder in the storage at p0 from the configuration at p1 and returns p0.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0Finder@Eyes@FRsdk@@QAE@ABUConfiguration@2@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Eyes.Finder* EyesFinderCreate(FRsdk.Eyes.Finder* p0, FRsdk.Configuration* p1);

	/// <summary>
	/// Destructor of the eyes finder at p0.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??1Finder@Eyes@FRsdk@@QAE@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void EyesFinderDestroy(FRsdk.Eyes.Finder* p0);

	/// <summary>
	/// The native member returns a pair of a bool and an eye location by value. p1 is caller
	/// storage for that pair and is returned, p2 is the image, and p3 is the face location to
	/// search within.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?process@Finder@Eyes@FRsdk@@QAE?AU?$pair@_NVLocation@Eyes@FRsdk@@@std@@ABVImage@3@ABVLocation@Face@3@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.bd* EyesFinderProcess(FRsdk.Eyes.Finder* p0, std.bd* p1, FRsdk.Image* p2, FRsdk.Face.Location* p3);

	/// <summary>
	/// Sets the stamp UUID of the image at p0 from the argument at p1.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?setStampUUID@@YAXABVImage@FRsdk@@ABV?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetStampUuid(FRsdk.Image* p0, std.z* p1);

	/// <summary>
	/// Cdecl binding of the csize static member, taking one pointer-sized argument.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?csize@Image@FRsdk@@SAII@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint ImageCSize(FRsdk.Image* p0);

	/// <summary>
	/// Loads an image from the string argument. The Image comes back by value into p0, which is
	/// returned.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?load@@YA?AVImage@FRsdk@@ABV?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@PAVPropertiesFeedback@ImageIO@1@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Image* ImageLoad(FRsdk.Image* p0, std.ag* p1, FRsdk.ImageIO.PropertiesFeedback* p2);

	/// <summary>
	/// Loads an image from the std.z* argument into p0.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?load@@YA?AVImage@FRsdk@@ABV?$vector@CV?$allocator@C@std@@@std@@PAVPropertiesFeedback@ImageIO@1@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Image* ImageLoad(FRsdk.Image* p0, std.z* p1, FRsdk.ImageIO.PropertiesFeedback* p2);

	/// <summary>
	/// Loads from raw pixels: p1 is the Win32 BITMAPINFO header describing the bytes at p2, which
	/// must match that header's size and bit depth.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?rawLoad@@YA?AVImage@FRsdk@@PAUtagBITMAPINFO@@PAEV?$vector@CV?$allocator@C@std@@@std@@PAVPropertiesFeedback@ImageIO@1@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Image* ImageLoad(FRsdk.Image* p0, tagBITMAPINFO* p1, byte* p2, std.z* p3, FRsdk.ImageIO.PropertiesFeedback* p4);

	/// <summary>
	/// Saves the image at p0 into raw form described by the BITMAPINFO at p1.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?rawSave@@YAXABVImage@FRsdk@@PAUtagBITMAPINFO@@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void RawSave(FRsdk.Image* p0, tagBITMAPINFO* p1);

	/// <summary>
	/// Loads with UUID from a buffer: p1 points at p2 bytes, with a 64-bit length as in
	/// LoadWithFlip.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?loadWithUuid@@YA?AVImage@FRsdk@@PBD_KPAVPropertiesFeedback@ImageIO@1@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Image* LoadWithUuid(FRsdk.Image* p0, sbyte* p1, ulong p2, FRsdk.ImageIO.PropertiesFeedback* p3);

	/// <summary>
	/// Loads with UUID from the std.z* argument into p0.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?loadWithUuid@@YA?AVImage@FRsdk@@ABV?$vector@CV?$allocator@C@std@@@std@@PAVPropertiesFeedback@ImageIO@1@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Image* LoadWithUuid(FRsdk.Image* p0, std.z* p1, FRsdk.ImageIO.PropertiesFeedback* p2);

	/// <summary>
	/// Constructs score mappings in the storage at p0 from the configuration at p1 and returns p0.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0ScoreMappings@FRsdk@@QAE@ABUConfiguration@1@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.ScoreMappings* ScoreMappingsCreate(FRsdk.ScoreMappings* p0, FRsdk.Configuration* p1);

	/// <summary>
	/// Destructor of the score mappings at p0.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??1ScoreMappings@FRsdk@@QAE@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ScoreMappingsDestroy(FRsdk.ScoreMappings* p0);

	/// <summary>
	/// Maps the float p2 to a Score. The Score is returned by value, so p1 is caller storage for it
	/// and is returned.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?identification@ScoreMappings@FRsdk@@QBE?AVScore@2@AAV32@M@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Score* ScoreMappingsIdentification(FRsdk.ScoreMappings* p0, FRsdk.Score* p1, float p2);

	/// <summary>
	/// Compression mapping with the same shape as ScoreMappingsIdentification.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?compression@ScoreMappings@FRsdk@@QBE?AVScore@2@AAV32@M@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FRsdk.Score* ScoreMappingsCompression(FRsdk.ScoreMappings* p0, FRsdk.Score* p1, float p2);

	/// <summary>
	/// Reads the Score at p1 and returns a float through the floating-point register.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?computeProbability@ScoreMappings@FRsdk@@QBEMABVScore@2@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float ScoreMappingsComputeProbability(FRsdk.ScoreMappings* p0, FRsdk.Score* p1);

	/// <summary>
	/// Reads the Score at p1 and returns a float, like ScoreMappingsComputeProbability.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?computeEstimatedTarPercentage@ScoreMappings@FRsdk@@QBEMABVScore@2@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float ScoreMappingsComputeEstimatedTarPercentage(FRsdk.ScoreMappings* p0, FRsdk.Score* p1);

	/// <summary>
	/// Runtime switch for the library's SSE2 code paths. The bool result is read as one byte
	/// through U1.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_set_SSE2_enable", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool SetSse2Enable(void* p0);

	/// <summary>
	/// Registers the exception described by p0 using the buffer at p1, whose size comes from
	/// __CxxQueryExceptionSize. Each successful registration is paired with
	/// __CxxUnregisterExceptionObject on the same buffer.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__CxxRegisterExceptionObject", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

	/// <summary>
	/// Carries no DllImport, so no library or entry point is named here.
	/// MethodImplOptions.Unmanaged marks its body as native code rather than IL, and PreserveSig
	/// keeps the signature exactly as declared.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* NativeAllocate(uint p0);

	/// <summary>
	/// Copies p2 bytes from p1 to p0 and returns p0. Unlike memcpy it is correct when the two
	/// ranges overlap, for example when shifting a buffer left by 4 within itself.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "memmove", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* memmove(void* p0, void* p1, uint p2);

	/// <summary>
	/// Ends the process with a runtime error message through the C runtime. The call does not
	/// return.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_amsg_exit", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void AbortWithMessage(sbyte* p0);

	/// <summary>
	/// Ends the process at once, without running exit handlers or flushing streams, unlike _cexit.
	/// The call does not return.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_exit", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ExitWithMessage(sbyte* p0);

	/// <summary>
	/// Copy constructor for std::exception: p0 becomes a copy of p1 and is returned.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0exception@std@@QAE@ABV01@@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.exception* ExceptionCreate(std.exception* p0, std.exception* p1);

	/// <summary>
	/// The native constructor takes a reference to a character pointer, which is why p1 is the
	/// address of an sbyte* and not the string itself. The string must end with a zero byte.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0exception@std@@QAE@ABQBD@Z", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.exception* ExceptionCreate(std.exception* p0, sbyte** p1);

	/// <summary>
	/// Destructor of the std::exception at p0. The storage stays allocated.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??1exception@std@@UAE@XZ", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ExceptionDestroy(std.exception* p0);

	/// <summary>
	/// Like NativeAllocate, this has no DllImport and is marked as natively implemented. It takes
	/// no arguments and returns an untyped pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* _getFiberPtrId();

	/// <summary>
	/// Same entry point as AbortWithMessage, declared here with an int argument. It does not
	/// return.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_amsg_exit", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _amsg_exit(int p0);

	/// <summary>
	/// Initialises the stack-buffer security cookie. It is meant to run before any function that
	/// checks the cookie, since a check against a changed cookie fails.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __security_init_cookie();

	/// <summary>
	/// Suspends the calling thread for p0 milliseconds. A value of 0 gives up the rest of the time
	/// slice, and 0xFFFFFFFF waits forever.
	/// </summary>
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "Sleep", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void Sleep(uint p0);

	/// <summary>
	/// Runs the C runtime's exit-time cleanup, such as registered exit handlers and stream
	/// flushing, then returns to the caller with the process still running.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_cexit", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _cexit();

	/// <summary>
	/// Filter used while unwinding C++ frames. It receives the exception pointers at p0 and returns
	/// an int filter result.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__FrameUnwindFilter", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	/// <summary>
	/// Calls the installed terminate handler, which by default aborts the process. The call does
	/// not return.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "terminate", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void terminate();
}
