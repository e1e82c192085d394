/*
 * Builds and exposes the protobuf file descriptor for the FIZZDeleteRoomRequestP and
 * FIZZDeleteRoomAckP message types. A static constructor decodes embedded descriptor bytes, links
 * them to two dependency descriptors, and registers both message classes with their parsers and
 * property names.
 */
using pbr = global::Google.Protobuf.Reflection;

[System.Diagnostics.DebuggerNonUserCodeAttribute()]
public static class FIZZPDeleteRoomReflection {

  #region Descriptor
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  /// <summary>
  /// Assigned only by the static constructor, so it is set before any caller can read Descriptor.
  /// </summary>
  private static pbr::FileDescriptor descriptor;

  static FIZZPDeleteRoomReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "ChVGSVpaUERlbGV0ZVJvb20ucHJvdG8aEkZJWlpQV2FybmluZy5wcm90bxoV",
          "RklaWlBFcnJvckNvZGVzLnByb3RvIjcKFkZJWlpEZWxldGVSb29tUmVxdWVz",
          "dFASDQoFdG9rZW4YASABKAkSDgoGcm9vbUlEGAIgASgJInsKEkZJWlpEZWxl",
          "dGVSb29tQWNrUBIeCgd3YXJuaW5nGAEgAygLMg0uRklaWldhcm5pbmdQEg4K",
          "BnN0YXR1cxgCIAEoCBIjCgllcnJvckNvZGUYAyABKA4yEC5GSVpaRXJyb3JD",
          "b2Rlc1ASEAoIZXJyb3JNc2cYBCABKAliBnByb3RvMw=="));
    // Reading the two dependency Descriptor properties runs their initializers first. Each name
    // array must follow the field order in the decoded bytes, or reflection maps properties to the
    // wrong fields.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::FIZZPWarningReflection.Descriptor, global::FIZZPErrorCodesReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::FIZZDeleteRoomRequestP), global::FIZZDeleteRoomRequestP.Parser, new[]{ "Token", "RoomID" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::FIZZDeleteRoomAckP), global::FIZZDeleteRoomAckP.Parser, new[]{ "Warning", "Status", "ErrorCode", "ErrorMsg" }, null, null, null)
        }));
  }
  #endregion

}
