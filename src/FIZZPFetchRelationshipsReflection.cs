/*
 * Builds the protobuf file descriptor for two message types, a fetch-relationship request and its
 * acknowledgement, and exposes it through a read-only property. The static constructor decodes
 * embedded descriptor bytes, links them to the warning, relationships and error-code descriptors
 * they depend on, and maps each message type to its CLR class, parser and property names. Those
 * dependency descriptors are read first, so their own static setup runs before this one finishes.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
/// <summary>Holder for reflection information generated from FIZZP/FetchRelationships.proto</summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
public static class FIZZPFetchRelationshipsReflection {
  #region Descriptor
  /// <summary>
  /// Assigned only in the static constructor, so it is set before any caller can read it.
  /// </summary>
  private static pbr::FileDescriptor descriptor;

  /// <summary>File descriptor for FIZZP/FetchRelationships.proto</summary>
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }

  static FIZZPFetchRelationshipsReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
      "Ch1GSVpaUEZldGNoUmVsYXRpb25zaGlwcy5wcm90bxoSRklaWlBXYXJuaW5n",
      "LnByb3RvGhhGSVpaUFJlbGF0aW9uc2hpcHMucHJvdG8aFUZJWlpQRXJyb3JD",
      "b2Rlcy5wcm90byIuCh1GSVpaRmV0Y2hSZWxhdGlvbnNoaXBSZXF1ZXN0UBIN",
      "CgV0b2tlbhgBIAEoCSKuAQoZRklaWkZldGNoUmVsYXRpb25zaGlwQWNrUBIe",
      "Cgd3YXJuaW5nGAEgAygLMg0uRklaWldhcm5pbmdQEg4KBnN0YXR1cxgCIAEo",
      "CBIqCg1yZWxhdGlvbnNoaXBzGAMgASgLMhMuRklaWlJlbGF0aW9uc2hpcHNQ",
      "EiMKCWVycm9yQ29kZRgEIAEoDjIQLkZJWlpFcnJvckNvZGVzUBIQCghlcnJv",
      "ck1zZxgFIAEoCWIGcHJvdG8z"));
    // The property-name arrays bind reflection to CLR properties in field order, for example Token
    // for the request.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::FIZZPWarningReflection.Descriptor, global::FIZZPRelationshipsReflection.Descriptor, global::FIZZPErrorCodesReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::FIZZFetchRelationshipRequestP), global::FIZZFetchRelationshipRequestP.Parser, new[]{ "Token" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::FIZZFetchRelationshipAckP), global::FIZZFetchRelationshipAckP.Parser, new[]{ "Warning", "Status", "Relationships", "ErrorCode", "ErrorMsg" }, null, null, null)
        }));
  }
  #endregion

}
#endregion Designer generated code
