/*
 * Holds the result of joining a room: the joined room, the inviting user's profile, the users in
 * the room, warnings, and an optional error code and message. It converts all of this to and from
 * the protobuf wire format. CalculateSize must count exactly the bytes WriteTo emits for the same
 * field values, and MergeFrom(CodedInputStream) reads the same tags that WriteTo writes. Fields
 * holding their default (null message, empty list, unknown0 code, empty string) are never written.
 * A parsed message therefore cannot tell an unset field from one set to its default.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
public sealed class FIZZOnJoinRoomP : pb::IMessage<FIZZOnJoinRoomP> {
  /// <summary>
  /// The single shared parser creates empty instances through the parameterless constructor and
  /// fills them via MergeFrom(CodedInputStream).
  /// </summary>
  private static readonly pb::MessageParser<FIZZOnJoinRoomP> _parser = new pb::MessageParser<FIZZOnJoinRoomP>(() => new FIZZOnJoinRoomP());
  public static pb::MessageParser<FIZZOnJoinRoomP> Parser { get { return _parser; } }

  public static pbr::MessageDescriptor Descriptor {
    // Index 0 binds this class to the first message type declared in its reflection descriptor.
    get { return global::FIZZPOnJoinRoomReflection.Descriptor.MessageTypes[0]; }
  }

  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  public FIZZOnJoinRoomP() {
  }

  /// <summary>
  /// Deep copy: both sub-messages and both lists are cloned, so changing the copy never reaches
  /// other; the strings are shared, which is harmless because strings are immutable.
  /// </summary>
  public FIZZOnJoinRoomP(FIZZOnJoinRoomP other) : this() {
    Room = other.room_ != null ? other.Room.Clone() : null;
    InvitedBy = other.invitedBy_ != null ? other.InvitedBy.Clone() : null;
    usersInRoom_ = other.usersInRoom_.Clone();
    warning_ = other.warning_.Clone();
    errorCode_ = other.errorCode_;
    errorMsg_ = other.errorMsg_;
  }

  public FIZZOnJoinRoomP Clone() {
    return new FIZZOnJoinRoomP(this);
  }

  /// <summary>Field number for the "Room" field.</summary>
  public const int RoomFieldNumber = 1;
  private FIZZUserRoomP room_;
  /// <summary>
  /// UserRoom: Is the joined room
  /// </summary>
  public FIZZUserRoomP Room {
    get { return room_; }
    set {
      room_ = value;
    }
  }

  /// <summary>Field number for the "InvitedBy" field.</summary>
  public const int InvitedByFieldNumber = 2;
  private FIZZUserProfileP invitedBy_;
  /// <summary>
  /// UserProfile: Is the inviter user
  /// </summary>
  public FIZZUserProfileP InvitedBy {
    get { return invitedBy_; }
    set {
      invitedBy_ = value;
    }
  }

  /// <summary>Field number for the "UsersInRoom" field.</summary>
  public const int UsersInRoomFieldNumber = 3;
  /// <summary>
  /// Codec tag 26 is field 3 with wire type 2 (3 × 8 + 2), the length-delimited form each room
  /// entry is written in.
  /// </summary>
  private static readonly pb::FieldCodec<global::FIZZUserRoomP> _repeated_usersInRoom_codec
      = pb::FieldCodec.ForMessage(26, global::FIZZUserRoomP.Parser);
  private readonly pbc::RepeatedField<global::FIZZUserRoomP> usersInRoom_ = new pbc::RepeatedField<global::FIZZUserRoomP>();
  public pbc::RepeatedField<global::FIZZUserRoomP> UsersInRoom {
    get { return usersInRoom_; }
  }

  /// <summary>Field number for the "Warning" field.</summary>
  public const int WarningFieldNumber = 4;
  /// <summary>
  /// Tag 34 is field 4 × 8 + wire type 2, again one length-delimited message per warning.
  /// </summary>
  private static readonly pb::FieldCodec<global::FIZZWarningP> _repeated_warning_codec
      = pb::FieldCodec.ForMessage(34, global::FIZZWarningP.Parser);
  private readonly pbc::RepeatedField<global::FIZZWarningP> warning_ = new pbc::RepeatedField<global::FIZZWarningP>();
  public pbc::RepeatedField<global::FIZZWarningP> Warning {
    get { return warning_; }
  }

  /// <summary>Field number for the "ErrorCode" field.</summary>
  public const int ErrorCodeFieldNumber = 5;
  /// <summary>
  /// The unknown0 value is the default and means no error code is set; it is the value skipped when
  /// writing, hashing and merging.
  /// </summary>
  private global::FIZZErrorCodesP errorCode_ = global::FIZZErrorCodesP.FIZZErrorCodesPunknown0;
  /// <summary>
  /// FIZZErrorCodesP, optional, This is not a required field at the sender side
  /// </summary>
  public global::FIZZErrorCodesP ErrorCode {
    get { return errorCode_; }
    set {
      errorCode_ = value;
    }
  }

  /// <summary>Field number for the "ErrorMsg" field.</summary>
  public const int ErrorMsgFieldNumber = 6;
  private string errorMsg_ = "";
  /// <summary>
  /// string, optional, This is not a required field at the sender side
  /// </summary>
  public string ErrorMsg {
    get { return errorMsg_; }
    set {
      // Null is rejected with an exception rather than stored, so the ErrorMsg.Length checks below
      // can never throw; assign an empty string to clear it.
      errorMsg_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public override bool Equals(object other) {
    return Equals(other as FIZZOnJoinRoomP);
  }

  /// <summary>
  /// Compares field by field; the lists compare element by element in order, so the same users in a
  /// different order make the messages unequal.
  /// </summary>
  public bool Equals(FIZZOnJoinRoomP other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (!object.Equals(Room, other.Room)) return false;
    if (!object.Equals(InvitedBy, other.InvitedBy)) return false;
    if(!usersInRoom_.Equals(other.usersInRoom_)) return false;
    if(!warning_.Equals(other.warning_)) return false;
    if (ErrorCode != other.ErrorCode) return false;
    if (ErrorMsg != other.ErrorMsg) return false;
    return true;
  }

  public override int GetHashCode() {
    // Default-valued scalars are left out of the XOR, matching WriteTo, so messages that differ
    // only in unset fields hash alike.
    int hash = 1;
    if (room_ != null) hash ^= Room.GetHashCode();
    if (invitedBy_ != null) hash ^= InvitedBy.GetHashCode();
    hash ^= usersInRoom_.GetHashCode();
    hash ^= warning_.GetHashCode();
    if (ErrorCode != global::FIZZErrorCodesP.FIZZErrorCodesPunknown0) hash ^= ErrorCode.GetHashCode();
    if (ErrorMsg.Length != 0) hash ^= ErrorMsg.GetHashCode();
    return hash;
  }

  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  public void WriteTo(pb::CodedOutputStream output) {
    if (room_ != null) {
      // Tag 10 is field 1 with wire type 2 (1 × 8 + 2), followed by the room's length-prefixed
      // bytes.
      output.WriteRawTag(10);
      output.WriteMessage(Room);
    }
    if (invitedBy_ != null) {
      output.WriteRawTag(18);
      output.WriteMessage(InvitedBy);
    }
    usersInRoom_.WriteTo(output, _repeated_usersInRoom_codec);
    warning_.WriteTo(output, _repeated_warning_codec);
    // Enums are written as varints with tag 40, which is field 5 × 8 + wire type 0.
    if (ErrorCode != global::FIZZErrorCodesP.FIZZErrorCodesPunknown0) {
      output.WriteRawTag(40);
      output.WriteEnum((int) ErrorCode);
    }
    if (ErrorMsg.Length != 0) {
      output.WriteRawTag(50);
      output.WriteString(ErrorMsg);
    }
  }

  public int CalculateSize() {
    int size = 0;
    if (room_ != null) {
      // Each tag here fits in one byte because field numbers 1 to 15 give tags below 128, hence
      // the added 1; ComputeMessageSize already includes the length prefix.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Room);
    }
    if (invitedBy_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(InvitedBy);
    }
    size += usersInRoom_.CalculateSize(_repeated_usersInRoom_codec);
    size += warning_.CalculateSize(_repeated_warning_codec);
    if (ErrorCode != global::FIZZErrorCodesP.FIZZErrorCodesPunknown0) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ErrorCode);
    }
    if (ErrorMsg.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorMsg);
    }
    return size;
  }

  /// <summary>
  /// Set scalars in other overwrite ours, but defaults in other never clear ours; sub-messages
  /// merge recursively into an instance created when missing, and list entries are appended, not
  /// replaced. A null other is ignored.
  /// </summary>
  public void MergeFrom(FIZZOnJoinRoomP other) {
    if (other == null) {
      return;
    }
    if (other.room_ != null) {
      if (room_ == null) {
        room_ = new global::FIZZUserRoomP();
      }
      Room.MergeFrom(other.Room);
    }
    if (other.invitedBy_ != null) {
      if (invitedBy_ == null) {
        invitedBy_ = new global::FIZZUserProfileP();
      }
      InvitedBy.MergeFrom(other.InvitedBy);
    }
    usersInRoom_.Add(other.usersInRoom_);
    warning_.Add(other.warning_);
    if (other.ErrorCode != global::FIZZErrorCodesP.FIZZErrorCodesPunknown0) {
      ErrorCode = other.ErrorCode;
    }
    if (other.ErrorMsg.Length != 0) {
      ErrorMsg = other.ErrorMsg;
    }
  }

  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of the input or of the current nested message's length limit,
    // which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Unrecognised fields are skipped and dropped, so writing the message back out loses
          // them.
          input.SkipLastField();
          break;
        case 10: {
          // If the room field appears more than once in the input, later occurrences merge into
          // the same instance instead of replacing it.
          if (room_ == null) {
            room_ = new global::FIZZUserRoomP();
          }
          input.ReadMessage(room_);
          break;
        }
        case 18: {
          if (invitedBy_ == null) {
            invitedBy_ = new global::FIZZUserProfileP();
          }
          input.ReadMessage(invitedBy_);
          break;
        }
        case 26: {
          // Each occurrence of tag 26 appends one user entry after those already present.
          usersInRoom_.AddEntriesFrom(input, _repeated_usersInRoom_codec);
          break;
        }
        case 34: {
          warning_.AddEntriesFrom(input, _repeated_warning_codec);
          break;
        }
        case 40: {
          // The raw number is cast without a range check, so a code not declared in
          // FIZZErrorCodesP is kept as its integer value.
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

#endregion


#endregion Designer generated code
