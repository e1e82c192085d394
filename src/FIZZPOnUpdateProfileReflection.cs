/*
 * Builds the protobuf file descriptor for a profile-update request message and exposes it through
 * Descriptor. Its fields are warning, user profile, status, error code, error message and
 * timestamp. On first use of the class, the static constructor decodes the embedded bytes and
 * links them to three dependency descriptors, the FIZZOnUpdateProfileRequestP type and its parser.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
/// <summary>Holder for reflection information generated from FIZZPOnUpdateProfile.proto</summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
public static partial class FIZZPOnUpdateProfileReflection {
  #region Descriptor

  /// <summary>File descriptor for FIZZPOnUpdateProfile.proto</summary>
  public static pbr::FileDescriptor Descriptor {
    // If building the descriptor threw, every access here throws TypeInitializationException
    // instead.
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;

  static FIZZPOnUpdateProfileReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "ChpGSVpaUE9uVXBkYXRlUHJvZmlsZS5wcm90bxoSRklaWlBXYXJuaW5nLnBy",
          "b3RvGhZGSVpaUFVzZXJQcm9maWxlLnByb3RvGhVGSVpaUEVycm9yQ29kZXMu",
          "cHJvdG8ivwEKG0ZJWlpPblVwZGF0ZVByb2ZpbGVSZXF1ZXN0UBIeCgd3YXJu",
          "aW5nGAEgAygLMg0uRklaWldhcm5pbmdQEiYKC3VzZXJQcm9maWxlGAIgASgL",
          "MhEuRklaWlVzZXJQcm9maWxlUBIOCgZzdGF0dXMYAyABKAgSIwoJZXJyb3JD",
          "b2RlGAQgASgOMhAuRklaWkVycm9yQ29kZXNQEhAKCGVycm9yTXNnGAUgASgJ",
          "EhEKCXRpbWVzdGFtcBgGIAEoCWIGcHJvdG8z"));
    // The warning, user-profile and error-code descriptors initialize before this one is built.
    // The property names follow the field order, with UserProfile second, and the nulls mean no
    // enums, oneofs or nested messages.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::FIZZPWarningReflection.Descriptor, global::FIZZPUserProfileReflection.Descriptor, global::FIZZPErrorCodesReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::FIZZOnUpdateProfileRequestP), global::FIZZOnUpdateProfileRequestP.Parser, new[]{ "Warning", "UserProfile", "Status", "ErrorCode", "ErrorMsg", "Timestamp" }, null, null, null)
        }));
  }
  #endregion
}
#endregion Designer generated code
