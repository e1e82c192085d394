#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
/// <summary>
/// Message for a relationship change. It holds three repeated message fields (warnings, lists added
/// to, lists removed from) and four scalar fields numbered 4 to 7. Its wire tags are its own, so
/// they must not be copied to the other two types, whose field numbers differ.
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
public sealed class FIZZOnRelationShipChangeP : pb::IMessage<FIZZOnRelationShipChangeP> {
  /// <summary>
  /// Shared parser whose factory builds an empty instance for each parse, which
  /// MergeFrom(CodedInputStream) then fills.
  /// </summary>
  private static readonly pb::MessageParser<FIZZOnRelationShipChangeP> _parser = new pb::MessageParser<FIZZOnRelationShipChangeP>(() => new FIZZOnRelationShipChangeP());
  public static pb::MessageParser<FIZZOnRelationShipChangeP> Parser { get { return _parser; } }

  /// <summary>
  /// Reads the first message type from this type's reflection class. Each of the three types points
  /// to a different reflection class, so the index 0 only holds if each schema file declares this
  /// message first.
  /// </summary>
  public static pbr::MessageDescriptor Descriptor {
    get { return global::FIZZPOnRelationShipChangeReflection.Descriptor.MessageTypes[0]; }
  }

  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  public FIZZOnRelationShipChangeP() {
  }

  /// <summary>
  /// Copy constructor behind Clone. Repeated fields are cloned, so later edits to either list stay
  /// separate. Strings are immutable and can be shared, and the bool and enum are values.
  /// </summary>
  public FIZZOnRelationShipChangeP(FIZZOnRelationShipChangeP other) : this() {
    warning_ = other.warning_.Clone();
    addedTo_ = other.addedTo_.Clone();
    removedFrom_ = other.removedFrom_.Clone();
    status_ = other.status_;
    timestamp_ = other.timestamp_;
    errorCode_ = other.errorCode_;
    errorMsg_ = other.errorMsg_;
  }

  public FIZZOnRelationShipChangeP Clone() {
    return new FIZZOnRelationShipChangeP(this);
  }

  /// <summary>Field number for the "warning" field.</summary>
  public const int WarningFieldNumber = 1;
  /// <summary>
  /// Codec for field 1 with tag 10, which is (1 &lt;&lt; 3) | 2, the length-delimited wire type.
  /// Write, size and read all use it, so the tag must agree with the case 10 in the stream reader.
  /// </summary>
  private static readonly pb::FieldCodec<global::FIZZWarningP> _repeated_warning_codec
      = pb::FieldCodec.ForMessage(10, global::FIZZWarningP.Parser);
  /// <summary>
  /// Readonly and exposed only through a getter: callers change the list in place and never replace
  /// it, so it is never null.
  /// </summary>
  private readonly pbc::RepeatedField<global::FIZZWarningP> warning_ = new pbc::RepeatedField<global::FIZZWarningP>();
  public pbc::RepeatedField<global::FIZZWarningP> Warning {
    get { return warning_; }
  }

  /// <summary>Field number for the "addedTo" field.</summary>
  public const int AddedToFieldNumber = 2;
  /// <summary>
  /// Tag 18 is field 2, length-delimited, which is (2 &lt;&lt; 3) | 2.
  /// </summary>
  private static readonly pb::FieldCodec<global::FIZZListDetailsP> _repeated_addedTo_codec
      = pb::FieldCodec.ForMessage(18, global::FIZZListDetailsP.Parser);
  private readonly pbc::RepeatedField<global::FIZZListDetailsP> addedTo_ = new pbc::RepeatedField<global::FIZZListDetailsP>();
  public pbc::RepeatedField<global::FIZZListDetailsP> AddedTo {
    get { return addedTo_; }
  }

  /// <summary>Field number for the "removedFrom" field.</summary>
  public const int RemovedFromFieldNumber = 3;
  /// <summary>
  /// Tag 26 is field 3, length-delimited, which is (3 &lt;&lt; 3) | 2.
  /// </summary>
  private static readonly pb::FieldCodec<global::FIZZListDetailsP> _repeated_removedFrom_codec
      = pb::FieldCodec.ForMessage(26, global::FIZZListDetailsP.Parser);
  private readonly pbc::RepeatedField<global::FIZZListDetailsP> removedFrom_ = new pbc::RepeatedField<global::FIZZListDetailsP>();
  public pbc::RepeatedField<global::FIZZListDetailsP> RemovedFrom {
    get { return removedFrom_; }
  }

  /// <summary>Field number for the "status" field.</summary>
  public const int StatusFieldNumber = 4;
  private bool status_;
  public bool Status {
    get { return status_; }
    set {
      status_ = value;
    }
  }

  /// <summary>Field number for the "timestamp" field.</summary>
  public const int TimestampFieldNumber = 5;
  /// <summary>
  /// Empty string is the default and means "not set"; a timestamp of "" is never written to the
  /// wire.
  /// </summary>
  private string timestamp_ = "";
  public string Timestamp {
    get { return timestamp_; }
    set {
      // The string setters reject null and throw ArgumentNullException, so every string field
      // stays non-null and the Length checks elsewhere are safe.
      timestamp_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "errorCode" field.</summary>
  public const int ErrorCodeFieldNumber = 6;
  /// <summary>
  /// REQUESTSUCCESSFUL is the default; only other error codes are encoded.
  /// </summary>
  private global::FIZZErrorCodesP errorCode_ = global::FIZZErrorCodesP.REQUESTSUCCESSFUL;
  public global::FIZZErrorCodesP ErrorCode {
    get { return errorCode_; }
    set {
      errorCode_ = value;
    }
  }

  /// <summary>Field number for the "errorMsg" field.</summary>
  public const int ErrorMsgFieldNumber = 7;
  private string errorMsg_ = "";
  public string ErrorMsg {
    get { return errorMsg_; }
    set {
      errorMsg_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public override bool Equals(object other) {
    return Equals(other as FIZZOnRelationShipChangeP);
  }

  /// <summary>
  /// Compares every field, repeated ones element by element. Two messages that differ only in list
  /// order are therefore unequal.
  /// </summary>
  public bool Equals(FIZZOnRelationShipChangeP other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if(!warning_.Equals(other.warning_)) return false;
    if(!addedTo_.Equals(other.addedTo_)) return false;
    if(!removedFrom_.Equals(other.removedFrom_)) return false;
    if (Status != other.Status) return false;
    if (Timestamp != other.Timestamp) return false;
    if (ErrorCode != other.ErrorCode) return false;
    if (ErrorMsg != other.ErrorMsg) return false;
    return true;
  }

  /// <summary>
  /// XOR-combines field hashes but skips scalars at their default values, so an unset field and a
  /// default field hash the same, matching how they encode.
  /// </summary>
  public override int GetHashCode() {
    int hash = 1;
    hash ^= warning_.GetHashCode();
    hash ^= addedTo_.GetHashCode();
    hash ^= removedFrom_.GetHashCode();
    if (Status != false) hash ^= Status.GetHashCode();
    if (Timestamp.Length != 0) hash ^= Timestamp.GetHashCode();
    if (ErrorCode != global::FIZZErrorCodesP.REQUESTSUCCESSFUL) hash ^= ErrorCode.GetHashCode();
    if (ErrorMsg.Length != 0) hash ^= ErrorMsg.GetHashCode();
    return hash;
  }

  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  /// <summary>
  /// Writes fields in field-number order. Each scalar is emitted only when non-default, so a fresh
  /// instance writes zero bytes.
  /// </summary>
  public void WriteTo(pb::CodedOutputStream output) {
    warning_.WriteTo(output, _repeated_warning_codec);
    addedTo_.WriteTo(output, _repeated_addedTo_codec);
    removedFrom_.WriteTo(output, _repeated_removedFrom_codec);
    if (Status != false) {
      // Tag 32 is field 4, varint, which is (4 << 3) | 0. Tags 42, 48 and 58 below follow as
      // fields 5, 6 and 7 with wire types 2, 0 and 2.
      output.WriteRawTag(32);
      output.WriteBool(Status);
    }
    if (Timestamp.Length != 0) {
      output.WriteRawTag(42);
      output.WriteString(Timestamp);
    }
    if (ErrorCode != global::FIZZErrorCodesP.REQUESTSUCCESSFUL) {
      output.WriteRawTag(48);
      output.WriteEnum((int) ErrorCode);
    }
    if (ErrorMsg.Length != 0) {
      output.WriteRawTag(58);
      output.WriteString(ErrorMsg);
    }
  }

  /// <summary>
  /// Must stay in step with WriteTo. Each tag costs 1 byte because every field number is below 16.
  /// For example, Status=true with Timestamp "abc" gives 2 + (1 + 1 + 3) = 7 bytes.
  /// </summary>
  public int CalculateSize() {
    int size = 0;
    size += warning_.CalculateSize(_repeated_warning_codec);
    size += addedTo_.CalculateSize(_repeated_addedTo_codec);
    size += removedFrom_.CalculateSize(_repeated_removedFrom_codec);
    if (Status != false) {
      // One tag byte plus one varint byte for true.
      size += 1 + 1;
    }
    if (Timestamp.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Timestamp);
    }
    if (ErrorCode != global::FIZZErrorCodesP.REQUESTSUCCESSFUL) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ErrorCode);
    }
    if (ErrorMsg.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorMsg);
    }
    return size;
  }

  /// <summary>
  /// Repeated fields are appended, not replaced. Scalars are overwritten only when the other value
  /// is non-default, so a merge can never reset Status to false or clear a string. A null argument
  /// is ignored.
  /// </summary>
  public void MergeFrom(FIZZOnRelationShipChangeP other) {
    if (other == null) {
      return;
    }
    warning_.Add(other.warning_);
    addedTo_.Add(other.addedTo_);
    removedFrom_.Add(other.removedFrom_);
    if (other.Status != false) {
      Status = other.Status;
    }
    if (other.Timestamp.Length != 0) {
      Timestamp = other.Timestamp;
    }
    if (other.ErrorCode != global::FIZZErrorCodesP.REQUESTSUCCESSFUL) {
      ErrorCode = other.ErrorCode;
    }
    if (other.ErrorMsg.Length != 0) {
      ErrorMsg = other.ErrorMsg;
    }
  }

  /// <summary>
  /// Reads tags until ReadTag returns 0 at end of input. A field that appears twice is last-wins
  /// for scalars and append for repeated fields.
  /// </summary>
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        // Unknown tags, including known fields sent with another wire type, are skipped and
        // dropped, so they are not written back out by WriteTo.
        default:
          input.SkipLastField();
          break;
        case 10: {
          warning_.AddEntriesFrom(input, _repeated_warning_codec);
          break;
        }
        case 18: {
          addedTo_.AddEntriesFrom(input, _repeated_addedTo_codec);
          break;
        }
        case 26: {
          removedFrom_.AddEntriesFrom(input, _repeated_removedFrom_codec);
          break;
        }
        case 32: {
          Status = input.ReadBool();
          break;
        }
        case 42: {
          Timestamp = input.ReadString();
          break;
        }
        case 48: {
          // Stores the raw enum number straight into the field, so values not defined in
          // FIZZErrorCodesP are kept as casts rather than rejected.
          errorCode_ = (global::FIZZErrorCodesP) input.ReadEnum();
          break;
        }
        case 58: {
          ErrorMsg = input.ReadString();
          break;
        }
      }
    }
  }

}

/// <summary>
/// Message reporting a deleted room. It has the repeated warnings as field 1, the room ID as field
/// 2, then status, timestamp, error code and error message as fields 3 to 6, one lower than in the
/// relationship-change message.
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
public sealed class FIZZOnRoomDeletedP : pb::IMessage<FIZZOnRoomDeletedP> {
  /// <summary>
  /// Static parser that creates a fresh FIZZOnRoomDeletedP for each input it decodes.
  /// </summary>
  private static readonly pb::MessageParser<FIZZOnRoomDeletedP> _parser = new pb::MessageParser<FIZZOnRoomDeletedP>(() => new FIZZOnRoomDeletedP());
  public static pb::MessageParser<FIZZOnRoomDeletedP> Parser { get { return _parser; } }

  public static pbr::MessageDescriptor Descriptor {
    get { return global::FIZZPOnRoomDeletedReflection.Descriptor.MessageTypes[0]; }
  }

  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  public FIZZOnRoomDeletedP() {
  }

  /// <summary>
  /// Only the warnings list needs a deep copy; every other field is immutable or a value type.
  /// </summary>
  public FIZZOnRoomDeletedP(FIZZOnRoomDeletedP other) : this() {
    warning_ = other.warning_.Clone();
    roomID_ = other.roomID_;
    status_ = other.status_;
    timestamp_ = other.timestamp_;
    errorCode_ = other.errorCode_;
    errorMsg_ = other.errorMsg_;
  }

  public FIZZOnRoomDeletedP Clone() {
    return new FIZZOnRoomDeletedP(this);
  }

  /// <summary>Field number for the "warning" field.</summary>
  public const int WarningFieldNumber = 1;
  private static readonly pb::FieldCodec<global::FIZZWarningP> _repeated_warning_codec
      = pb::FieldCodec.ForMessage(10, global::FIZZWarningP.Parser);
  private readonly pbc::RepeatedField<global::FIZZWarningP> warning_ = new pbc::RepeatedField<global::FIZZWarningP>();
  public pbc::RepeatedField<global::FIZZWarningP> Warning {
    get { return warning_; }
  }

  /// <summary>Field number for the "roomID" field.</summary>
  public const int RoomIDFieldNumber = 2;
  /// <summary>
  /// Room ID, "" when unset. It is written under tag 18, which is (2 &lt;&lt; 3) | 2.
  /// </summary>
  private string roomID_ = "";
  public string RoomID {
    get { return roomID_; }
    set {
      roomID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "status" field.</summary>
  public const int StatusFieldNumber = 3;
  private bool status_;
  public bool Status {
    get { return status_; }
    set {
      status_ = value;
    }
  }

  /// <summary>Field number for the "timestamp" field.</summary>
  public const int TimestampFieldNumber = 4;
  private string timestamp_ = "";
  public string Timestamp {
    get { return timestamp_; }
    set {
      timestamp_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "errorCode" field.</summary>
  public const int ErrorCodeFieldNumber = 5;
  private global::FIZZErrorCodesP errorCode_ = global::FIZZErrorCodesP.REQUESTSUCCESSFUL;
  public global::FIZZErrorCodesP ErrorCode {
    get { return errorCode_; }
    set {
      errorCode_ = value;
    }
  }

  /// <summary>Field number for the "errorMsg" field.</summary>
  public const int ErrorMsgFieldNumber = 6;
  private string errorMsg_ = "";
  public string ErrorMsg {
    get { return errorMsg_; }
    set {
      errorMsg_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public override bool Equals(object other) {
    return Equals(other as FIZZOnRoomDeletedP);
  }

  /// <summary>
  /// Field-by-field equality. String fields compare by value through the != operator on string.
  /// </summary>
  public bool Equals(FIZZOnRoomDeletedP other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if(!warning_.Equals(other.warning_)) return false;
    if (RoomID != other.RoomID) return false;
    if (Status != other.Status) return false;
    if (Timestamp != other.Timestamp) return false;
    if (ErrorCode != other.ErrorCode) return false;
    if (ErrorMsg != other.ErrorMsg) return false;
    return true;
  }

  /// <summary>
  /// Skips default scalars, so two instances that encode to the same bytes hash alike.
  /// </summary>
  public override int GetHashCode() {
    int hash = 1;
    hash ^= warning_.GetHashCode();
    if (RoomID.Length != 0) hash ^= RoomID.GetHashCode();
    if (Status != false) hash ^= Status.GetHashCode();
    if (Timestamp.Length != 0) hash ^= Timestamp.GetHashCode();
    if (ErrorCode != global::FIZZErrorCodesP.REQUESTSUCCESSFUL) hash ^= ErrorCode.GetHashCode();
    if (ErrorMsg.Length != 0) hash ^= ErrorMsg.GetHashCode();
    return hash;
  }

  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  /// <summary>
  /// Tags 18, 24, 34, 40 and 50 are fields 2 to 6 here, with wire types 2, 0, 2, 0 and 2.
  /// </summary>
  public void WriteTo(pb::CodedOutputStream output) {
    warning_.WriteTo(output, _repeated_warning_codec);
    if (RoomID.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(RoomID);
    }
    if (Status != false) {
      output.WriteRawTag(24);
      output.WriteBool(Status);
    }
    if (Timestamp.Length != 0) {
      output.WriteRawTag(34);
      output.WriteString(Timestamp);
    }
    if (ErrorCode != global::FIZZErrorCodesP.REQUESTSUCCESSFUL) {
      output.WriteRawTag(40);
      output.WriteEnum((int) ErrorCode);
    }
    if (ErrorMsg.Length != 0) {
      output.WriteRawTag(50);
      output.WriteString(ErrorMsg);
    }
  }

  /// <summary>
  /// For example, RoomID "r1" alone gives 1 tag byte + 1 length byte + 2 = 4 bytes, plus whatever
  /// the warnings contribute.
  /// </summary>
  public int CalculateSize() {
    int size = 0;
    size += warning_.CalculateSize(_repeated_warning_codec);
    if (RoomID.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(RoomID);
    }
    if (Status != false) {
      size += 1 + 1;
    }
    if (Timestamp.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Timestamp);
    }
    if (ErrorCode != global::FIZZErrorCodesP.REQUESTSUCCESSFUL) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ErrorCode);
    }
    if (ErrorMsg.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorMsg);
    }
    return size;
  }

  /// <summary>
  /// Same rules as the other message types: warnings are appended, and only non-default scalars
  /// from the other message replace this one's.
  /// </summary>
  public void MergeFrom(FIZZOnRoomDeletedP other) {
    if (other == null) {
      return;
    }
    warning_.Add(other.warning_);
    if (other.RoomID.Length != 0) {
      RoomID = other.RoomID;
    }
    if (other.Status != false) {
      Status = other.Status;
    }
    if (other.Timestamp.Length != 0) {
      Timestamp = other.Timestamp;
    }
    if (other.ErrorCode != global::FIZZErrorCodesP.REQUESTSUCCESSFUL) {
      ErrorCode = other.ErrorCode;
    }
    if (other.ErrorMsg.Length != 0) {
      ErrorMsg = other.ErrorMsg;
    }
  }

  /// <summary>
  /// Decodes by tag. Each case value here must match the tag written in WriteTo, or the field would
  /// fall to the default branch and be lost.
  /// </summary>
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          input.SkipLastField();
          break;
        case 10: {
          warning_.AddEntriesFrom(input, _repeated_warning_codec);
          break;
        }
        case 18: {
          RoomID = input.ReadString();
          break;
        }
        case 24: {
          Status = input.ReadBool();
          break;
        }
        case 34: {
          Timestamp = input.ReadString();
          break;
        }
        // Tag 40 is field 5 as a varint; the number is cast straight into the enum without a range
        // check.
        case 40: {
          errorCode_ = (global::FIZZErrorCodesP) input.ReadEnum();
          break;
        }
        case 50: {
          ErrorMsg = input.ReadString();
          break;
        }
      }
    }
  }

}

/// <summary>
/// Message carrying an updated user profile. It is the only one of the three with a nested singular
/// message, field 2, whose null reference means "absent". Its error code, message and timestamp are
/// fields 4, 5 and 6, in a different order from the other two types.
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
public sealed class FIZZOnUpdateProfileRequestP : pb::IMessage<FIZZOnUpdateProfileRequestP> {
  /// <summary>
  /// Parser for this type. Each parse starts from a new instance with UserProfile null.
  /// </summary>
  private static readonly pb::MessageParser<FIZZOnUpdateProfileRequestP> _parser = new pb::MessageParser<FIZZOnUpdateProfileRequestP>(() => new FIZZOnUpdateProfileRequestP());
  public static pb::MessageParser<FIZZOnUpdateProfileRequestP> Parser { get { return _parser; } }

  public static pbr::MessageDescriptor Descriptor {
    get { return global::FIZZPOnUpdateProfileReflection.Descriptor.MessageTypes[0]; }
  }

  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  public FIZZOnUpdateProfileRequestP() {
  }

  /// <summary>
  /// Clones the profile only when present. Without the clone, both copies would share and mutate
  /// one profile.
  /// </summary>
  public FIZZOnUpdateProfileRequestP(FIZZOnUpdateProfileRequestP other) : this() {
    warning_ = other.warning_.Clone();
    UserProfile = other.userProfile_ != null ? other.UserProfile.Clone() : null;
    status_ = other.status_;
    errorCode_ = other.errorCode_;
    errorMsg_ = other.errorMsg_;
    timestamp_ = other.timestamp_;
  }

  public FIZZOnUpdateProfileRequestP Clone() {
    return new FIZZOnUpdateProfileRequestP(this);
  }

  /// <summary>Field number for the "warning" field.</summary>
  public const int WarningFieldNumber = 1;
  private static readonly pb::FieldCodec<global::FIZZWarningP> _repeated_warning_codec
      = pb::FieldCodec.ForMessage(10, global::FIZZWarningP.Parser);
  private readonly pbc::RepeatedField<global::FIZZWarningP> warning_ = new pbc::RepeatedField<global::FIZZWarningP>();
  public pbc::RepeatedField<global::FIZZWarningP> Warning {
    get { return warning_; }
  }

  /// <summary>Field number for the "userProfile" field.</summary>
  public const int UserProfileFieldNumber = 2;
  /// <summary>
  /// Null by default, unlike the string fields. The setter accepts null, which removes the profile
  /// from the encoding.
  /// </summary>
  private global::FIZZUserProfileP userProfile_;
  public global::FIZZUserProfileP UserProfile {
    get { return userProfile_; }
    set {
      userProfile_ = value;
    }
  }

  /// <summary>Field number for the "status" field.</summary>
  public const int StatusFieldNumber = 3;
  private bool status_;
  public bool Status {
    get { return status_; }
    set {
      status_ = value;
    }
  }

  /// <summary>Field number for the "errorCode" field.</summary>
  public const int ErrorCodeFieldNumber = 4;
  private global::FIZZErrorCodesP errorCode_ = global::FIZZErrorCodesP.REQUESTSUCCESSFUL;
  public global::FIZZErrorCodesP ErrorCode {
    get { return errorCode_; }
    set {
      errorCode_ = value;
    }
  }

  /// <summary>Field number for the "errorMsg" field.</summary>
  public const int ErrorMsgFieldNumber = 5;
  private string errorMsg_ = "";
  public string ErrorMsg {
    get { return errorMsg_; }
    set {
      errorMsg_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "timestamp" field.</summary>
  public const int TimestampFieldNumber = 6;
  private string timestamp_ = "";
  public string Timestamp {
    get { return timestamp_; }
    set {
      timestamp_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public override bool Equals(object other) {
    return Equals(other as FIZZOnUpdateProfileRequestP);
  }

  public bool Equals(FIZZOnUpdateProfileRequestP other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if(!warning_.Equals(other.warning_)) return false;
    // object.Equals handles the case where one or both profiles are null before calling the
    // profile's own Equals.
    if (!object.Equals(UserProfile, other.UserProfile)) return false;
    if (Status != other.Status) return false;
    if (ErrorCode != other.ErrorCode) return false;
    if (ErrorMsg != other.ErrorMsg) return false;
    if (Timestamp != other.Timestamp) return false;
    return true;
  }

  public override int GetHashCode() {
    int hash = 1;
    hash ^= warning_.GetHashCode();
    // Checks the backing field for null, since an absent profile adds nothing to the hash.
    if (userProfile_ != null) hash ^= UserProfile.GetHashCode();
    if (Status != false) hash ^= Status.GetHashCode();
    if (ErrorCode != global::FIZZErrorCodesP.REQUESTSUCCESSFUL) hash ^= ErrorCode.GetHashCode();
    if (ErrorMsg.Length != 0) hash ^= ErrorMsg.GetHashCode();
    if (Timestamp.Length != 0) hash ^= Timestamp.GetHashCode();
    return hash;
  }

  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  /// <summary>
  /// Tags 18, 24, 32, 42 and 50 cover fields 2 to 6 in this type's own numbering.
  /// </summary>
  public void WriteTo(pb::CodedOutputStream output) {
    warning_.WriteTo(output, _repeated_warning_codec);
    // The profile is written with a length prefix whenever it is non-null, even if all of its own
    // fields are default. Such a profile still costs 2 bytes: the tag and a zero length.
    if (userProfile_ != null) {
      output.WriteRawTag(18);
      output.WriteMessage(UserProfile);
    }
    if (Status != false) {
      output.WriteRawTag(24);
      output.WriteBool(Status);
    }
    if (ErrorCode != global::FIZZErrorCodesP.REQUESTSUCCESSFUL) {
      output.WriteRawTag(32);
      output.WriteEnum((int) ErrorCode);
    }
    if (ErrorMsg.Length != 0) {
      output.WriteRawTag(42);
      output.WriteString(ErrorMsg);
    }
    if (Timestamp.Length != 0) {
      output.WriteRawTag(50);
      output.WriteString(Timestamp);
    }
  }

  /// <summary>
  /// Message size is tag + varint length + body. A profile whose body is 10 bytes adds 1 + 1 + 10 =
  /// 12.
  /// </summary>
  public int CalculateSize() {
    int size = 0;
    size += warning_.CalculateSize(_repeated_warning_codec);
    if (userProfile_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(UserProfile);
    }
    if (Status != false) {
      size += 1 + 1;
    }
    if (ErrorCode != global::FIZZErrorCodesP.REQUESTSUCCESSFUL) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ErrorCode);
    }
    if (ErrorMsg.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorMsg);
    }
    if (Timestamp.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Timestamp);
    }
    return size;
  }

  /// <summary>
  /// The profile is merged field by field, not replaced, so values already in this profile survive
  /// where the other's are default.
  /// </summary>
  public void MergeFrom(FIZZOnUpdateProfileRequestP other) {
    if (other == null) {
      return;
    }
    warning_.Add(other.warning_);
    if (other.userProfile_ != null) {
      if (userProfile_ == null) {
        // Creates an empty profile to merge into when this instance had none, so the merge is
        // never applied to a null reference.
        userProfile_ = new global::FIZZUserProfileP();
      }
      UserProfile.MergeFrom(other.UserProfile);
    }
    if (other.Status != false) {
      Status = other.Status;
    }
    if (other.ErrorCode != global::FIZZErrorCodesP.REQUESTSUCCESSFUL) {
      ErrorCode = other.ErrorCode;
    }
    if (other.ErrorMsg.Length != 0) {
      ErrorMsg = other.ErrorMsg;
    }
    if (other.Timestamp.Length != 0) {
      Timestamp = other.Timestamp;
    }
  }

  /// <summary>
  /// Stream decoding. A profile that appears more than once is merged into the same instance rather
  /// than replaced.
  /// </summary>
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          input.SkipLastField();
          break;
        case 10: {
          warning_.AddEntriesFrom(input, _repeated_warning_codec);
          break;
        }
        case 18: {
          if (userProfile_ == null) {
            userProfile_ = new global::FIZZUserProfileP();
          }
          // ReadMessage reads the length prefix and merges the profile's bytes into the existing
          // object.
          input.ReadMessage(userProfile_);
          break;
        }
        case 24: {
          Status = input.ReadBool();
          break;
        }
        case 32: {
          // Tag 32 is the error code in this type, field 4 as a varint; in the relationship-change
          // message the same tag carries Status.
          errorCode_ = (global::FIZZErrorCodesP) input.ReadEnum();
          break;
        }
        case 42: {
          ErrorMsg = input.ReadString();
          break;
        }
        case 50: {
          Timestamp = input.ReadString();
          break;
        }
      }
    }
  }

}

#endregion


#endregion Designer generated code
