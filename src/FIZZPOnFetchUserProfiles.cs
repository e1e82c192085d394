/*
 * Builds the runtime descriptor for a Protocol Buffers file from embedded serialized bytes and
 * defines FIZZOnFetchUserProfilesP, an eight-field message that carries two repeated lists of user
 * profiles and ids, a client timestamp, a status flag, a timestamp, a repeated warning list, an
 * error code and an error message. The reflection class resolves its three dependency descriptors
 * first and registers the message type with its parser and property names. The message class reads
 * and writes the proto3 wire format, omitting default scalars on write, ignoring them when
 * merging, and leaving them out of the hash.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

  /// <summary>Holder for reflection information generated from FIZZPOnFetchUserProfiles.proto</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static class FIZZPOnFetchUserProfilesReflection {

    #region Descriptor
    /// <summary>
    /// Reading this runs the static constructor once, and that constructor builds the descriptor
    /// and its dependencies.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static FIZZPOnFetchUserProfilesReflection() {
      // The base64 text decodes to the serialized file descriptor that FromGeneratedCode parses.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ch5GSVpaUE9uRmV0Y2hVc2VyUHJvZmlsZXMucHJvdG8aEkZJWlpQV2Fybmlu",
            "Zy5wcm90bxoWRklaWlBVc2VyUHJvZmlsZS5wcm90bxoVRklaWlBFcnJvckNv",
            "ZGVzLnByb3RvIvkBChhGSVpaT25GZXRjaFVzZXJQcm9maWxlc1ASJwoMdXNl",
            "clByb2ZpbGVzGAEgAygLMhEuRklaWlVzZXJQcm9maWxlUBITCgtmaWx0ZXJl",
            "ZElkcxgCIAMoCRIlCh1wcm9maWxlRmV0Y2hlZENsaWVudFRpbWVzdGFtcBgD",
            "IAEoCRIOCgZzdGF0dXMYBCABKAgSEQoJdGltZXN0YW1wGAUgASgJEh4KB3dh",
            "cm5pbmcYBiADKAsyDS5GSVpaV2FybmluZ1ASIwoJZXJyb3JDb2RlGAcgASgO",
            "MhAuRklaWkVycm9yQ29kZXNQEhAKCGVycm9yTXNnGAggASgJYgZwcm90bzM="));
      // The dependency descriptors are passed as an array, and the eight property names must line
      // up with the message's fields in descriptor order; the null arguments mean no enums, oneofs
      // or nested types are declared here.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::FIZZPWarningReflection.Descriptor, global::FIZZPUserProfileReflection.Descriptor, global::FIZZPErrorCodesReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::FIZZOnFetchUserProfilesP), global::FIZZOnFetchUserProfilesP.Parser, new[]{ "UserProfiles", "FilteredIds", "ProfileFetchedClientTimestamp", "Status", "Timestamp", "Warning", "ErrorCode", "ErrorMsg" }, null, null, null)
          }));
    }
    #endregion
  }
  #region Messages
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public sealed class FIZZOnFetchUserProfilesP : pb::IMessage<FIZZOnFetchUserProfilesP> {
    private static readonly pb::MessageParser<FIZZOnFetchUserProfilesP> _parser = new pb::MessageParser<FIZZOnFetchUserProfilesP>(() => new FIZZOnFetchUserProfilesP());
    public static pb::MessageParser<FIZZOnFetchUserProfilesP> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // Index 0 is the only message type registered in the reflection class above.
      get { return global::FIZZPOnFetchUserProfilesReflection.Descriptor.MessageTypes[0]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public FIZZOnFetchUserProfilesP() {
    }

    /// <summary>
    /// The three repeated fields are cloned so the copy's lists are independent; strings, the bool
    /// and the enum are copied by assignment.
    /// </summary>
    public FIZZOnFetchUserProfilesP(FIZZOnFetchUserProfilesP other) : this() {
      userProfiles_ = other.userProfiles_.Clone();
      filteredIds_ = other.filteredIds_.Clone();
      profileFetchedClientTimestamp_ = other.profileFetchedClientTimestamp_;
      status_ = other.status_;
      timestamp_ = other.timestamp_;
      warning_ = other.warning_.Clone();
      errorCode_ = other.errorCode_;
      errorMsg_ = other.errorMsg_;
    }

    public FIZZOnFetchUserProfilesP Clone() {
      return new FIZZOnFetchUserProfilesP(this);
    }

    public const int UserProfilesFieldNumber = 1;
    private static readonly pb::FieldCodec<global::FIZZUserProfileP> _repeated_userProfiles_codec
        = pb::FieldCodec.ForMessage(10, global::FIZZUserProfileP.Parser);
    private readonly pbc::RepeatedField<global::FIZZUserProfileP> userProfiles_ = new pbc::RepeatedField<global::FIZZUserProfileP>();
    public pbc::RepeatedField<global::FIZZUserProfileP> UserProfiles {
      get { return userProfiles_; }
    }

    public const int FilteredIdsFieldNumber = 2;
    private static readonly pb::FieldCodec<string> _repeated_filteredIds_codec
        = pb::FieldCodec.ForString(18);
    private readonly pbc::RepeatedField<string> filteredIds_ = new pbc::RepeatedField<string>();
    public pbc::RepeatedField<string> FilteredIds {
      get { return filteredIds_; }
    }

    public const int ProfileFetchedClientTimestampFieldNumber = 3;
    private string profileFetchedClientTimestamp_ = "";
    public string ProfileFetchedClientTimestamp {
      get { return profileFetchedClientTimestamp_; }
      set {
        profileFetchedClientTimestamp_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int StatusFieldNumber = 4;
    /// <summary>
    /// False is the default, so the field is written only when true.
    /// </summary>
    private bool status_;
    public bool Status {
      get { return status_; }
      set {
        status_ = value;
      }
    }

    public const int TimestampFieldNumber = 5;
    private string timestamp_ = "";
    public string Timestamp {
      get { return timestamp_; }
      set {
        timestamp_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int WarningFieldNumber = 6;
    private static readonly pb::FieldCodec<global::FIZZWarningP> _repeated_warning_codec
        = pb::FieldCodec.ForMessage(50, global::FIZZWarningP.Parser);
    private readonly pbc::RepeatedField<global::FIZZWarningP> warning_ = new pbc::RepeatedField<global::FIZZWarningP>();
    public pbc::RepeatedField<global::FIZZWarningP> Warning {
      get { return warning_; }
    }

    public const int ErrorCodeFieldNumber = 7;
    /// <summary>
    /// OnSuccess is the default, so it is neither written nor merged.
    /// </summary>
    private global::FIZZErrorCodesP errorCode_ = global::FIZZErrorCodesP.OnSuccess;
    public global::FIZZErrorCodesP ErrorCode {
      get { return errorCode_; }
      set {
        errorCode_ = value;
      }
    }

    public const int ErrorMsgFieldNumber = 8;
    private string errorMsg_ = "";
    public string ErrorMsg {
      get { return errorMsg_; }
      set {
        errorMsg_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public override bool Equals(object other) {
      return Equals(other as FIZZOnFetchUserProfilesP);
    }

    /// <summary>
    /// The lists are compared element by element in order; scalars use value equality.
    /// </summary>
    public bool Equals(FIZZOnFetchUserProfilesP other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if(!userProfiles_.Equals(other.userProfiles_)) return false;
      if(!filteredIds_.Equals(other.filteredIds_)) return false;
      if (ProfileFetchedClientTimestamp != other.ProfileFetchedClientTimestamp) return false;
      if (Status != other.Status) return false;
      if (Timestamp != other.Timestamp) return false;
      if(!warning_.Equals(other.warning_)) return false;
      if (ErrorCode != other.ErrorCode) return false;
      if (ErrorMsg != other.ErrorMsg) return false;
      return true;
    }

    public override int GetHashCode() {
      // Only non-default scalars are mixed in, so an equal message that had defaults set
      // explicitly hashes the same.
      int hash = 1;
      hash ^= userProfiles_.GetHashCode();
      hash ^= filteredIds_.GetHashCode();
      if (ProfileFetchedClientTimestamp.Length != 0) hash ^= ProfileFetchedClientTimestamp.GetHashCode();
      if (Status != false) hash ^= Status.GetHashCode();
      if (Timestamp.Length != 0) hash ^= Timestamp.GetHashCode();
      hash ^= warning_.GetHashCode();
      if (ErrorCode != global::FIZZErrorCodesP.OnSuccess) hash ^= ErrorCode.GetHashCode();
      if (ErrorMsg.Length != 0) hash ^= ErrorMsg.GetHashCode();
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      // Fields are written in field-number order, with the three lists written unconditionally but
      // producing no bytes when empty.
      userProfiles_.WriteTo(output, _repeated_userProfiles_codec);
      filteredIds_.WriteTo(output, _repeated_filteredIds_codec);
      if (ProfileFetchedClientTimestamp.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(ProfileFetchedClientTimestamp);
      }
      if (Status != false) {
        // 32 = (4 << 3) | 0, a varint bool.
        output.WriteRawTag(32);
        output.WriteBool(Status);
      }
      if (Timestamp.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(Timestamp);
      }
      warning_.WriteTo(output, _repeated_warning_codec);
      if (ErrorCode != global::FIZZErrorCodesP.OnSuccess) {
        // 56 = (7 << 3) | 0.
        output.WriteRawTag(56);
        output.WriteEnum((int) ErrorCode);
      }
      if (ErrorMsg.Length != 0) {
        // 66 = (8 << 3) | 2.
        output.WriteRawTag(66);
        output.WriteString(ErrorMsg);
      }
    }

    public int CalculateSize() {
      int size = 0;
      size += userProfiles_.CalculateSize(_repeated_userProfiles_codec);
      size += filteredIds_.CalculateSize(_repeated_filteredIds_codec);
      if (ProfileFetchedClientTimestamp.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ProfileFetchedClientTimestamp);
      }
      if (Status != false) {
        // One tag byte plus one varint byte holding 1 for true.
        size += 1 + 1;
      }
      if (Timestamp.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Timestamp);
      }
      size += warning_.CalculateSize(_repeated_warning_codec);
      if (ErrorCode != global::FIZZErrorCodesP.OnSuccess) {
        // The tag byte plus the varint size of the enum's integer value.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ErrorCode);
      }
      if (ErrorMsg.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorMsg);
      }
      return size;
    }

    /// <summary>
    /// Null is ignored; profiles, ids and warnings are appended, and a non-default scalar in other
    /// replaces this one's value.
    /// </summary>
    public void MergeFrom(FIZZOnFetchUserProfilesP other) {
      if (other == null) {
        return;
      }
      userProfiles_.Add(other.userProfiles_);
      filteredIds_.Add(other.filteredIds_);
      if (other.ProfileFetchedClientTimestamp.Length != 0) {
        ProfileFetchedClientTimestamp = other.ProfileFetchedClientTimestamp;
      }
      if (other.Status != false) {
        Status = other.Status;
      }
      if (other.Timestamp.Length != 0) {
        Timestamp = other.Timestamp;
      }
      warning_.Add(other.warning_);
      if (other.ErrorCode != global::FIZZErrorCodesP.OnSuccess) {
        ErrorCode = other.ErrorCode;
      }
      if (other.ErrorMsg.Length != 0) {
        ErrorMsg = other.ErrorMsg;
      }
    }

    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads until ReadTag returns 0, which marks the end of input.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unknown tags are skipped and dropped.
            input.SkipLastField();
            break;
          case 10: {
            userProfiles_.AddEntriesFrom(input, _repeated_userProfiles_codec);
            break;
          }
          case 18: {
            // Each tag-18 record appends one string, and ids arriving in several records
            // accumulate in order.
            filteredIds_.AddEntriesFrom(input, _repeated_filteredIds_codec);
            break;
          }
          case 26: {
            ProfileFetchedClientTimestamp = input.ReadString();
            break;
          }
          case 32: {
            // ReadBool treats any non-zero varint as true.
            Status = input.ReadBool();
            break;
          }
          case 42: {
            Timestamp = input.ReadString();
            break;
          }
          case 50: {
            warning_.AddEntriesFrom(input, _repeated_warning_codec);
            break;
          }
          case 56: {
            // The int is cast without validation, so an enum number this code does not define is
            // kept as-is.
            errorCode_ = (global::FIZZErrorCodesP) input.ReadEnum();
            break;
          }
          case 66: {
            ErrorMsg = input.ReadString();
            break;
          }
        }
      }
    }

  }

  #endregion


#endregion Designer generated code
