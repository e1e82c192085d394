/*
 * Builds and exposes the protobuf file descriptor for the relationship-change message, so that
 * reflection over FIZZOnRelationShipChangeP can see its seven fields, including the AddedTo and
 * RemovedFrom lists. A static constructor decodes an embedded base64 descriptor, links it to the
 * descriptors of the warning, relationships and error-code files, and caches the result in a
 * private field that the Descriptor property returns.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
/// <summary>Holder for reflection information generated from FIZZPOnRelationShipChange.proto</summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
public static class FIZZPOnRelationShipChangeReflection {

  #region Descriptor
  /// <summary>File descriptor for FIZZPOnRelationShipChange.proto</summary>
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  /// <summary>
  /// Written once by the static constructor before any static member can be read, so callers of
  /// Descriptor always get the built value.
  /// </summary>
  private static pbr::FileDescriptor descriptor;

  static FIZZPOnRelationShipChangeReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "Ch9GSVpaUE9uUmVsYXRpb25TaGlwQ2hhbmdlLnByb3RvGhJGSVpaUFdhcm5p",
          "bmcucHJvdG8aGEZJWlpQUmVsYXRpb25zaGlwcy5wcm90bxoVRklaWlBFcnJv",
          "ckNvZGVzLnByb3RvIuEBChlGSVpaT25SZWxhdGlvblNoaXBDaGFuZ2VQEh4K",
          "B3dhcm5pbmcYASADKAsyDS5GSVpaV2FybmluZ1ASIgoHYWRkZWRUbxgCIAMo",
          "CzIRLkZJWlpMaXN0RGV0YWlsc1ASJgoLcmVtb3ZlZEZyb20YAyADKAsyES5G",
          "SVpaTGlzdERldGFpbHNQEg4KBnN0YXR1cxgEIAEoCBIRCgl0aW1lc3RhbXAY",
          "BSABKAkSIwoJZXJyb3JDb2RlGAYgASgOMhAuRklaWkVycm9yQ29kZXNQEhAK",
          "CGVycm9yTXNnGAcgASgJYgZwcm90bzM="));
    // The dependency array must hold the descriptors of every file this one imports, or building
    // the descriptor fails. The property-name array must line up with the message's fields in
    // order.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::FIZZPWarningReflection.Descriptor, global::FIZZPRelationshipsReflection.Descriptor, global::FIZZPErrorCodesReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::FIZZOnRelationShipChangeP), global::FIZZOnRelationShipChangeP.Parser, new[]{ "Warning", "AddedTo", "RemovedFrom", "Status", "Timestamp", "ErrorCode", "ErrorMsg" }, null, null, null)
        }));
  }
  #endregion

}

#endregion Designer generated code
