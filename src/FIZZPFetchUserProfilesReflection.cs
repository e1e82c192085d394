/*
 * Builds, once per process, the protobuf file descriptor for the fetch-user-profiles request and
 * acknowledgement messages and exposes it through a read-only static property. The static
 * constructor decodes the embedded descriptor bytes, links them to the warning and error-code
 * descriptors they depend on, and maps each message to its generated class, parser and property
 * names.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Designer generated code

[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
public static class FIZZPFetchUserProfilesReflection {

  #region Descriptor
  /// <summary>
  /// Assigned only in the static constructor, which the runtime runs before Descriptor is first
  /// read.
  /// </summary>
  private static pbr::FileDescriptor descriptor;

  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }

  static FIZZPFetchUserProfilesReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "ChxGSVpaUEZldGNoVXNlclByb2ZpbGVzLnByb3RvGhJGSVpaUFdhcm5pbmcu",
          "cHJvdG8aFUZJWlpQRXJyb3JDb2Rlcy5wcm90byJmCh1GSVpaRmV0Y2hVc2Vy",
          "UHJvZmlsZXNSZXF1ZXN0UBINCgV0b2tlbhgBIAEoCRIPCgd1c2VySWRzGAIg",
          "AygJEiUKHXByb2ZpbGVGZXRjaGVkQ2xpZW50VGltZXN0YW1wGAMgASgJIoIB",
          "ChlGSVpaRmV0Y2hVc2VyUHJvZmlsZXNBY2tQEg4KBnN0YXR1cxgBIAEoCBIe",
          "Cgd3YXJuaW5nGAIgAygLMg0uRklaWldhcm5pbmdQEiMKCWVycm9yQ29kZRgD",
          "IAEoDjIQLkZJWlpFcnJvckNvZGVzUBIQCghlcnJvck1zZxgEIAEoCWIGcHJv",
          "dG8z"));
    // The dependency descriptors let this file's references to the warning and error-code types
    // resolve, and each property-name array lines up with its message's fields.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::FIZZPWarningReflection.Descriptor, global::FIZZPErrorCodesReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::FIZZFetchUserProfilesRequestP), global::FIZZFetchUserProfilesRequestP.Parser, new[]{ "Token", "UserIds", "ProfileFetchedClientTimestamp" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::FIZZFetchUserProfilesAckP), global::FIZZFetchUserProfilesAckP.Parser, new[]{ "Status", "Warning", "ErrorCode", "ErrorMsg" }, null, null, null)
        }));
  }
  #endregion

}
#endregion Designer generated code
