/*
 * Builds the protobuf file descriptor for the room request status message once, from embedded
 * serialized descriptor bytes, and exposes it through a read-only property so generated message
 * code can look up its fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
public static class FIZZPRoomRequestStatusReflection {

  #region Descriptor
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;

  /// <summary>
  /// The static constructor runs before the first access to Descriptor, so that property never
  /// returns the field while it is still unset.
  /// </summary>
  static FIZZPRoomRequestStatusReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
      "ChxGSVpaUFJvb21SZXF1ZXN0U3RhdHVzLnByb3RvGhNGSVpaUFVzZXJSb29t",
      "LnByb3RvGhVGSVpaUEVycm9yQ29kZXMucHJvdG8igAEKFkZJWlpSb29tUmVx",
      "dWVzdFN0YXR1c1ASDgoGc3RhdHVzGAEgASgIEiMKCWVycm9yQ29kZRgCIAEo",
      "DjIQLkZJWlpFcnJvckNvZGVzUBIQCghlcnJvck1zZxgDIAEoCRIfCgdyZXF1",
      "ZXN0GAQgASgLMg4uRklaWlVzZXJSb29tUGIGcHJvdG8z"));
    // Reading the two dependency descriptors first makes those reflection classes initialize. The
    // type info then binds FIZZRoomRequestStatusP and its parser to four property names in order:
    // Status, ErrorCode, ErrorMsg and Request.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::FIZZPUserRoomReflection.Descriptor, global::FIZZPErrorCodesReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::FIZZRoomRequestStatusP), global::FIZZRoomRequestStatusP.Parser, new[]{ "Status", "ErrorCode", "ErrorMsg", "Request" }, null, null, null)
        }));
  }
  #endregion

}
#endregion Designer generated code
