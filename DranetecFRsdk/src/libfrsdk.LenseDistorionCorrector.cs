namespace Dranetec.FRsdk {
///<summary>
///corrector for barrel and pincushion like distortion
///
///defaults to no-op for backwards compatibility
///</summary>
public class LenseDistortionCorrector {
    /// <summary>
    /// Native corrector; with no settings it leaves the image as it is.
    /// </summary>
    private unsafe global::FRsdk.LenseDistortionCorrector *ldc;
} /*end of class LenseDistortionCorrector*/	
}
