/*
 * Only holds the ImageRotation choices: clockwise, counterclockwise and upside-down.
 */
namespace Dranetec.FRsdk {
 unsafe public class ImageUtils {
     public ImageUtils() {}
     public enum ImageRotation { ROTATECLOCKWISE, ROTATECOUNTERCLOCKWISE, ROTATEUPSIDEDOWN}
 }
}
