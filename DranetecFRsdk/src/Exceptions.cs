using System;

namespace Dranetec.FRsdk {
///<summary>
/// the FRsdk cannot be used on this computer as it does not validate with your 
/// enhanced license file. Contact the customer support to get an enhanced licens
/// file, which allows the use on this computer.
///</summary>
public class LicenseSignatureMismatch : Exception {
///<summary>
///constructor
/// you won't want to to use this unless you enhance the SDK yourself
///</summary>
unsafe public LicenseSignatureMismatch(global::FRsdk.LicenseSignatureMismatch *e) : base((std.exception*)e) {}
}

///<summary>
/// you tried to use a disabled feature, which is not included in your license file
/// please refer to the customer support
///</summary>
public class FeatureDisabled : Exception {
///<summary>
///constructor
/// you won't want to to use this unless you enhance the SDK yourself
///</summary>
unsafe public FeatureDisabled(global::FRsdk.FeatureDisabled *e) : base((std.exception*)e) {}
}

///<summary>
/// you tried to enroll more persons than your license allows
/// please check you license file or contact the customer support
///</summary>
public class LimitExceeded : Exception {
///<summary>
///constructor
/// you won't want to to use this unless you enhance the SDK yourself
///</summary>
unsafe public LimitExceeded(global::FRsdk.LimitExceeded *e) : base((std.exception*)e) {}
}
}
