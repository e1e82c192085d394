/*
 * Builds and exposes the protobuf file descriptor for the join-room request message, so that
 * reflection over FIZZOnJoinRoomRequestP can see its seven fields. A static constructor decodes an
 * embedded base64 descriptor, links it to the descriptors of the three files it imports, and
 * stores the result in a private field that the Descriptor property returns.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
/// <summary>Holder for reflection information generated from FIZZPOnJoinRoomRequest.proto</summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
public static class FIZZPOnJoinRoomRequestReflection {

  #region Descriptor
  /// <summary>File descriptor for FIZZPOnJoinRoomRequest.proto</summary>
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  /// <summary>
  /// Assigned only by the static constructor, which the runtime runs before any static member is
  /// first used, so Descriptor never returns it unset.
  /// </summary>
  private static pbr::FileDescriptor descriptor;

  static FIZZPOnJoinRoomRequestReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "ChxGSVpaUE9uSm9pblJvb21SZXF1ZXN0LnByb3RvGhNGSVpaUFVzZXJSb29t",
          "LnByb3RvGhJGSVpaUFdhcm5pbmcucHJvdG8aFUZJWlpQRXJyb3JDb2Rlcy5w",
          "cm90byLEAQoWRklaWk9uSm9pblJvb21SZXF1ZXN0UBIeCgd3YXJuaW5nGAEg",
          "AygLMg0uRklaWldhcm5pbmdQEiAKCHJlcXVlc3RzGAIgAygLMg4uRklaWlVz",
          "ZXJSb29tUBIOCgZzdGF0dXMYAyABKAgSEQoJdGltZXN0YW1wGAQgASgJEiMK",
          "CWVycm9yQ29kZRgFIAEoDjIQLkZJWlpFcnJvckNvZGVzUBIQCghlcnJvck1z",
          "ZxgGIAEoCRIOCgZzb3VyY2UYByABKAViBnByb3RvMw=="));
    // Reading each imported Descriptor triggers that holder's own static setup first. The names
    // array gives the generated class's properties in field order, from Warning through Source.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::FIZZPUserRoomReflection.Descriptor, global::FIZZPWarningReflection.Descriptor, global::FIZZPErrorCodesReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::FIZZOnJoinRoomRequestP), global::FIZZOnJoinRoomRequestP.Parser, new[]{ "Warning", "Requests", "Status", "Timestamp", "ErrorCode", "ErrorMsg", "Source" }, null, null, null)
        }));
  }
  #endregion

}

#endregion Designer generated code
