namespace Dranetec.FRsdk.Portrait.Feature {
/// <summary>
/// The values are 0, 1 and 2 in order, and they must follow the native order.
/// </summary>
public enum Ethnicity {white, black, asian}
}/*end of namespace Feature*/
