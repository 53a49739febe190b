namespace Dranetec.FRsdk {
///<summary>
///Collection of smoothing functions for image processing.
///</summary>
public struct ImageManipulation {
///<summary>
///different supported smoothing functions
///</summary>
public enum SmoothingFunction {
/// <summary>
/// Fixed carries the value 0; the numbers follow the native enum, so they do not follow the order
/// of the lines.
/// </summary>
Fixed = 0,
///<summary>
///three sample Gaussian window
///</summary>
Gaussian = 2,
///<summary>
///equivalent to averaging over a region 2 * SampleDistance + 1 wide
///</summary>
Linear = 1,
} //end of enum
} //end of class
}
