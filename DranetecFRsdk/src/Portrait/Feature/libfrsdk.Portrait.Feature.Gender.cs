/*
 * Two genders, numbered by order: male is 0 and female is 1.
 */
namespace Dranetec.FRsdk.Portrait.Feature {
public enum Gender {male,female}
}
