/*
 * Defines two protobuf message classes for a search reply: a room record with thirteen string,
 * number and bool fields, and an acknowledgement that carries a status flag, lists of rooms, user
 * profiles and warnings, an error code and message, a page size and two last-fetched strings. Both
 * classes follow the same path. A static parser creates an empty instance, and
 * MergeFrom(CodedInputStream) fills it tag by tag. WriteTo and CalculateSize walk the fields in
 * field-number order and skip any field that holds its default value. The acknowledgement nests
 * room records through a message codec, so reading and writing a reply reuses the room class's
 * parser and WriteTo.
 */
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

/// <summary>
/// A room record. Every string field starts as an empty string and each string setter rejects null,
/// so code that reads .Length on these properties never meets a null.
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
public sealed class FIZZRoomComponentP : pb::IMessage<FIZZRoomComponentP> {
    /// <summary>
    /// Shared parser whose factory makes a fresh, empty instance that MergeFrom then fills; the
    /// Parser property hands out this one object.
    /// </summary>
    private static readonly pb::MessageParser<FIZZRoomComponentP> _parser = new pb::MessageParser<FIZZRoomComponentP>(() => new FIZZRoomComponentP());
    /// <summary>
    /// Field numbers are fixed by the wire format: changing one breaks compatibility with data
    /// encoded under the old number, and each tag constant in WriteTo and MergeFrom is derived from
    /// it.
    /// </summary>
    public const int AvatarFieldNumber = 1;
    private string avatar_ = "";
    public const int IdFieldNumber = 2;
    private string id_ = "";
    public const int NameFieldNumber = 3;
    private string name_ = "";
    public const int TypeFieldNumber = 4;
    /// <summary>
    /// Stored as a plain int and written as a varint, so a negative value takes ten bytes on the
    /// wire, which ComputeInt32Size accounts for.
    /// </summary>
    private int type_;
    public const int UserlimitFieldNumber = 5;
    private uint userlimit_;
    public const int UserCountFieldNumber = 6;
    private uint userCount_;
    public const int SettingsFieldNumber = 7;
    private string settings_ = "";
    public const int RolesFieldNumber = 8;
    private string roles_ = "";
    public const int CreatedFieldNumber = 9;
    private string created_ = "";
    public const int UpdatedFieldNumber = 10;
    private string updated_ = "";
    public const int OwnerUserAppIdFieldNumber = 11;
    private string ownerUserAppId_ = "";
    public const int IsDeletedFieldNumber = 12;
    private bool isDeleted_;
    public const int ClientUpdatedTimestampFieldNumber = 13;
    private string clientUpdatedTimestamp_ = "";
    public FIZZRoomComponentP() {
    }
    /// <summary>
    /// Used by Clone. Every field is a string, a number or a bool, and strings are immutable, so
    /// copying the references gives a copy that shares no mutable state with the original.
    /// </summary>
    public FIZZRoomComponentP(FIZZRoomComponentP other) : this() {
        avatar_ = other.avatar_;
        id_ = other.id_;
        name_ = other.name_;
        type_ = other.type_;
        userlimit_ = other.userlimit_;
        userCount_ = other.userCount_;
        settings_ = other.settings_;
        roles_ = other.roles_;
        created_ = other.created_;
        updated_ = other.updated_;
        ownerUserAppId_ = other.ownerUserAppId_;
        isDeleted_ = other.isDeleted_;
        clientUpdatedTimestamp_ = other.clientUpdatedTimestamp_;
    }
    /// <summary>
    /// Returns an independent copy through the copy constructor; later edits to the copy leave this
    /// instance unchanged.
    /// </summary>
    public FIZZRoomComponentP Clone() {
        return new FIZZRoomComponentP(this);
    }
    public string Avatar {
        get { return avatar_; }
        set {
            // CheckNotNull throws ArgumentNullException for null, which keeps the empty string as
            // the only representation of an unset value.
            avatar_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
    }
    public string Id {
        get { return id_; }
        set {
            id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
    }
    public string Name {
        get { return name_; }
        set {
            name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
    }
    public int Type {
        get { return type_; }
        set {
            type_ = value;
        }
    }
    public uint Userlimit {
        get { return userlimit_; }
        set {
            userlimit_ = value;
        }
    }
    public uint UserCount {
        get { return userCount_; }
        set {
            userCount_ = value;
        }
    }
    public string Settings {
        get { return settings_; }
        set {
            settings_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
    }
    public string Roles {
        get { return roles_; }
        set {
            roles_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
    }
    public string Created {
        get { return created_; }
        set {
            created_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
    }
    public string Updated {
        get { return updated_; }
        set {
            updated_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
    }
    public string OwnerUserAppId {
        get { return ownerUserAppId_; }
        set {
            ownerUserAppId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
    }
    public bool IsDeleted {
        get { return isDeleted_; }
        set {
            isDeleted_ = value;
        }
    }
    public string ClientUpdatedTimestamp {
        get { return clientUpdatedTimestamp_; }
        set {
            clientUpdatedTimestamp_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
    }
    /// <summary>
    /// Explicit interface member, so code holding only an IMessage can still reach the same static
    /// descriptor.
    /// </summary>
    pbr::MessageDescriptor pb::IMessage.Descriptor {
        get { return Descriptor; }
    }
    public static pb::MessageParser<FIZZRoomComponentP> Parser { get { return _parser; } }
    public static pbr::MessageDescriptor Descriptor {
        // Position 1 in the FIZZPSearchReflection message list. The index must follow the order in
        // which that descriptor declares its messages, or reflection would report the wrong type.
        get { return global::FIZZPSearchReflection.Descriptor.MessageTypes[1]; }
    }
    public override bool Equals(object other) {
        return Equals(other as FIZZRoomComponentP);
    }
    /// <summary>
    /// Compares field by field as values; strings compare by content, so two separately parsed
    /// messages carrying the same data are equal.
    /// </summary>
    public bool Equals(FIZZRoomComponentP other) {
        if (ReferenceEquals(other, null)) {
            return false;
        }
        if (ReferenceEquals(other, this)) {
            return true;
        }
        if (Avatar != other.Avatar) return false;
        if (Id != other.Id) return false;
        if (Name != other.Name) return false;
        if (Type != other.Type) return false;
        if (Userlimit != other.Userlimit) return false;
        if (UserCount != other.UserCount) return false;
        if (Settings != other.Settings) return false;
        if (Roles != other.Roles) return false;
        if (Created != other.Created) return false;
        if (Updated != other.Updated) return false;
        if (OwnerUserAppId != other.OwnerUserAppId) return false;
        if (IsDeleted != other.IsDeleted) return false;
        if (ClientUpdatedTimestamp != other.ClientUpdatedTimestamp) return false;
        return true;
    }
    /// <summary>
    /// Each field that differs from its default XORs its hash into the seed 1, so an all-default
    /// message hashes to 1, and messages that are equal under Equals get the same hash.
    /// </summary>
    public override int GetHashCode() {
        int hash = 1;
        if (Avatar.Length != 0) hash ^= Avatar.GetHashCode();
        if (Id.Length != 0) hash ^= Id.GetHashCode();
        if (Name.Length != 0) hash ^= Name.GetHashCode();
        if (Type != 0) hash ^= Type.GetHashCode();
        if (Userlimit != 0) hash ^= Userlimit.GetHashCode();
        if (UserCount != 0) hash ^= UserCount.GetHashCode();
        if (Settings.Length != 0) hash ^= Settings.GetHashCode();
        if (Roles.Length != 0) hash ^= Roles.GetHashCode();
        if (Created.Length != 0) hash ^= Created.GetHashCode();
        if (Updated.Length != 0) hash ^= Updated.GetHashCode();
        if (OwnerUserAppId.Length != 0) hash ^= OwnerUserAppId.GetHashCode();
        if (IsDeleted != false) hash ^= IsDeleted.GetHashCode();
        if (ClientUpdatedTimestamp.Length != 0) hash ^= ClientUpdatedTimestamp.GetHashCode();
        return hash;
    }
    /// <summary>
    /// Produces JSON text for logs and debugging, not the binary wire form.
    /// </summary>
    public override string ToString() {
        return pb::JsonFormatter.ToDiagnosticString(this);
    }
    /// <summary>
    /// Each raw tag is the field number shifted left three bits, ORed with the wire type: Avatar is
    /// (1&lt;&lt;3)|2 = 10, Type is (4&lt;&lt;3)|0 = 32, IsDeleted is (12&lt;&lt;3)|0 = 96. Fields
    /// holding their default are left out, so an all-default message writes zero bytes.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
        if (Avatar.Length != 0) {
            output.WriteRawTag(10);
            output.WriteString(Avatar);
        }
        if (Id.Length != 0) {
            output.WriteRawTag(18);
            output.WriteString(Id);
        }
        if (Name.Length != 0) {
            output.WriteRawTag(26);
            output.WriteString(Name);
        }
        if (Type != 0) {
            output.WriteRawTag(32);
            output.WriteInt32(Type);
        }
        if (Userlimit != 0) {
            output.WriteRawTag(40);
            output.WriteUInt32(Userlimit);
        }
        if (UserCount != 0) {
            output.WriteRawTag(48);
            output.WriteUInt32(UserCount);
        }
        if (Settings.Length != 0) {
            output.WriteRawTag(58);
            output.WriteString(Settings);
        }
        if (Roles.Length != 0) {
            output.WriteRawTag(66);
            output.WriteString(Roles);
        }
        if (Created.Length != 0) {
            output.WriteRawTag(74);
            output.WriteString(Created);
        }
        if (Updated.Length != 0) {
            output.WriteRawTag(82);
            output.WriteString(Updated);
        }
        if (OwnerUserAppId.Length != 0) {
            output.WriteRawTag(90);
            output.WriteString(OwnerUserAppId);
        }
        if (IsDeleted != false) {
            output.WriteRawTag(96);
            output.WriteBool(IsDeleted);
        }
        if (ClientUpdatedTimestamp.Length != 0) {
            output.WriteRawTag(106);
            output.WriteString(ClientUpdatedTimestamp);
        }
    }
    /// <summary>
    /// Must agree byte for byte with WriteTo, because the library sizes output buffers from it.
    /// Every tag here fits in one byte since all field numbers are at most 15, hence the leading 1;
    /// for example Name = "abc" adds 1 + (1 length byte + 3) = 5.
    /// </summary>
    public int CalculateSize() {
        int size = 0;
        if (Avatar.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(Avatar);
        }
        if (Id.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(Id);
        }
        if (Name.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
        }
        if (Type != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(Type);
        }
        if (Userlimit != 0) {
            size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Userlimit);
        }
        if (UserCount != 0) {
            size += 1 + pb::CodedOutputStream.ComputeUInt32Size(UserCount);
        }
        if (Settings.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(Settings);
        }
        if (Roles.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(Roles);
        }
        if (Created.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(Created);
        }
        if (Updated.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(Updated);
        }
        if (OwnerUserAppId.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(OwnerUserAppId);
        }
        if (IsDeleted != false) {
            // A bool takes one tag byte plus one varint byte.
            size += 1 + 1;
        }
        if (ClientUpdatedTimestamp.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(ClientUpdatedTimestamp);
        }
        return size;
    }
    /// <summary>
    /// Copies only the fields of other that differ from their defaults, so a merge can overwrite a
    /// value but never clear it back to empty, zero or false. A null other is ignored.
    /// </summary>
    public void MergeFrom(FIZZRoomComponentP other) {
        if (other == null) {
            return;
        }
        if (other.Avatar.Length != 0) {
            Avatar = other.Avatar;
        }
        if (other.Id.Length != 0) {
            Id = other.Id;
        }
        if (other.Name.Length != 0) {
            Name = other.Name;
        }
        if (other.Type != 0) {
            Type = other.Type;
        }
        if (other.Userlimit != 0) {
            Userlimit = other.Userlimit;
        }
        if (other.UserCount != 0) {
            UserCount = other.UserCount;
        }
        if (other.Settings.Length != 0) {
            Settings = other.Settings;
        }
        if (other.Roles.Length != 0) {
            Roles = other.Roles;
        }
        if (other.Created.Length != 0) {
            Created = other.Created;
        }
        if (other.Updated.Length != 0) {
            Updated = other.Updated;
        }
        if (other.OwnerUserAppId.Length != 0) {
            OwnerUserAppId = other.OwnerUserAppId;
        }
        if (other.IsDeleted != false) {
            IsDeleted = other.IsDeleted;
        }
        if (other.ClientUpdatedTimestamp.Length != 0) {
            ClientUpdatedTimestamp = other.ClientUpdatedTimestamp;
        }
    }
    /// <summary>
    /// Reads until ReadTag returns 0 at the end of the input or of the current length limit. When
    /// the same field appears more than once, the later value overwrites the earlier one.
    /// </summary>
    public void MergeFrom(pb::CodedInputStream input) {
        uint tag;
        while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
                // Unknown fields land here, and so do known fields sent with an unexpected wire
                // type: field 4 sent length-delimited arrives as tag 34. They are skipped and not
                // kept, so re-serializing the message drops them.
                default:
                    input.SkipLastField();
                    break;
                case 10: {
                    Avatar = input.ReadString();
                    break;
                }
                case 18: {
                    Id = input.ReadString();
                    break;
                }
                case 26: {
                    Name = input.ReadString();
                    break;
                }
                case 32: {
                    Type = input.ReadInt32();
                    break;
                }
                case 40: {
                    Userlimit = input.ReadUInt32();
                    break;
                }
                case 48: {
                    UserCount = input.ReadUInt32();
                    break;
                }
                case 58: {
                    Settings = input.ReadString();
                    break;
                }
                case 66: {
                    Roles = input.ReadString();
                    break;
                }
                case 74: {
                    Created = input.ReadString();
                    break;
                }
                case 82: {
                    Updated = input.ReadString();
                    break;
                }
                case 90: {
                    OwnerUserAppId = input.ReadString();
                    break;
                }
                case 96: {
                    IsDeleted = input.ReadBool();
                    break;
                }
                case 106: {
                    ClientUpdatedTimestamp = input.ReadString();
                    break;
                }
            }
        }
    }
}
/// <summary>
/// Search reply: a status flag, repeated rooms, user profiles and warnings, an error code and text,
/// a page size, and a last-fetched name and id. WriteTo emits them in field-number order 1 to 9.
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
public sealed class FIZZSearchAckP : pb::IMessage<FIZZSearchAckP> {
    private static readonly pb::MessageParser<FIZZSearchAckP> _parser = new pb::MessageParser<FIZZSearchAckP>(() => new FIZZSearchAckP());
    public const int StatusFieldNumber = 1;
    private bool status_;
    public const int RoomListFieldNumber = 2;
    /// <summary>
    /// Codec for field 2 with tag 18, that is (2&lt;&lt;3)|2. Each room is written as its own
    /// length-prefixed record and read back through FIZZRoomComponentP.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::FIZZRoomComponentP> _repeated_roomList_codec
        = pb::FieldCodec.ForMessage(18, global::FIZZRoomComponentP.Parser);
    /// <summary>
    /// Readonly list created once and exposed without a setter; callers add or clear items in
    /// place, and parsing appends to it.
    /// </summary>
    private readonly pbc::RepeatedField<global::FIZZRoomComponentP> roomList_ = new pbc::RepeatedField<global::FIZZRoomComponentP>();
    public const int UserListFieldNumber = 3;
    private static readonly pb::FieldCodec<global::FIZZUserProfileP> _repeated_userList_codec
        = pb::FieldCodec.ForMessage(26, global::FIZZUserProfileP.Parser);
    private readonly pbc::RepeatedField<global::FIZZUserProfileP> userList_ = new pbc::RepeatedField<global::FIZZUserProfileP>();
    public const int ErrorCodeFieldNumber = 4;
    /// <summary>
    /// Enum stored as its numeric value; 0 counts as unset and is left out of the output.
    /// </summary>
    private global::FIZZErrorCodesP errorCode_;
    public const int ErrorMsgFieldNumber = 5;
    private string errorMsg_ = "";
    public const int PageSizeFieldNumber = 6;
    private uint pageSize_;
    public const int LastFetchedNameFieldNumber = 7;
    private string lastFetchedName_ = "";
    public const int LastFetchedIdFieldNumber = 8;
    private string lastFetchedId_ = "";
    public const int WarningFieldNumber = 9;
    /// <summary>
    /// Warnings use field 9 with tag 74, that is (9&lt;&lt;3)|2, and are written last, after scalar
    /// fields 4 to 8.
    /// </summary>
    private static readonly pb::FieldCodec<global::FIZZWarningP> _repeated_warning_codec
        = pb::FieldCodec.ForMessage(74, global::FIZZWarningP.Parser);
    private readonly pbc::RepeatedField<global::FIZZWarningP> warning_ = new pbc::RepeatedField<global::FIZZWarningP>();
    public FIZZSearchAckP() {
    }
    /// <summary>
    /// Repeated fields are cloned rather than shared, so changing a list on the copy leaves the
    /// original's list untouched; strings and numbers are copied directly.
    /// </summary>
    public FIZZSearchAckP(FIZZSearchAckP other) : this() {
        status_ = other.status_;
        roomList_ = other.roomList_.Clone();
        userList_ = other.userList_.Clone();
        errorCode_ = other.errorCode_;
        errorMsg_ = other.errorMsg_;
        pageSize_ = other.pageSize_;
        lastFetchedName_ = other.lastFetchedName_;
        lastFetchedId_ = other.lastFetchedId_;
        warning_ = other.warning_.Clone();
    }
    public FIZZSearchAckP Clone() {
        return new FIZZSearchAckP(this);
    }
    public bool Status {
        get { return status_; }
        set {
            status_ = value;
        }
    }
    public pbc::RepeatedField<global::FIZZRoomComponentP> RoomList {
        get { return roomList_; }
    }
    public pbc::RepeatedField<global::FIZZUserProfileP> UserList {
        get { return userList_; }
    }
    public global::FIZZErrorCodesP ErrorCode {
        get { return errorCode_; }
        set {
            errorCode_ = value;
        }
    }
    public string ErrorMsg {
        get { return errorMsg_; }
        set {
            errorMsg_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
    }
    public uint PageSize {
        get { return pageSize_; }
        set {
            pageSize_ = value;
        }
    }
    public string LastFetchedName {
        get { return lastFetchedName_; }
        set {
            lastFetchedName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
    }
    public string LastFetchedId {
        get { return lastFetchedId_; }
        set {
            lastFetchedId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
    }
    public pbc::RepeatedField<global::FIZZWarningP> Warning {
        get { return warning_; }
    }
    pbr::MessageDescriptor pb::IMessage.Descriptor {
        get { return Descriptor; }
    }
    public static pb::MessageParser<FIZZSearchAckP> Parser { get { return _parser; } }
    public static pbr::MessageDescriptor Descriptor {
        // Position 2 in the FIZZPSearchReflection message list, one past the room record's
        // position.
        get { return global::FIZZPSearchReflection.Descriptor.MessageTypes[2]; }
    }
    public override bool Equals(object other) {
        return Equals(other as FIZZSearchAckP);
    }
    /// <summary>
    /// Lists compare element by element in order, so the same rooms in a different order make two
    /// messages unequal.
    /// </summary>
    public bool Equals(FIZZSearchAckP other) {
        if (ReferenceEquals(other, null)) {
            return false;
        }
        if (ReferenceEquals(other, this)) {
            return true;
        }
        if (Status != other.Status) return false;
        if(!roomList_.Equals(other.roomList_)) return false;
        if(!userList_.Equals(other.userList_)) return false;
        if (ErrorCode != other.ErrorCode) return false;
        if (ErrorMsg != other.ErrorMsg) return false;
        if (PageSize != other.PageSize) return false;
        if (LastFetchedName != other.LastFetchedName) return false;
        if (LastFetchedId != other.LastFetchedId) return false;
        if(!warning_.Equals(other.warning_)) return false;
        return true;
    }
    /// <summary>
    /// List hashes are always XORed in, even for empty lists, unlike scalar fields, which count
    /// only when set.
    /// </summary>
    public override int GetHashCode() {
        int hash = 1;
        if (Status != false) hash ^= Status.GetHashCode();
        hash ^= roomList_.GetHashCode();
        hash ^= userList_.GetHashCode();
        if (ErrorCode != 0) hash ^= ErrorCode.GetHashCode();
        if (ErrorMsg.Length != 0) hash ^= ErrorMsg.GetHashCode();
        if (PageSize != 0) hash ^= PageSize.GetHashCode();
        if (LastFetchedName.Length != 0) hash ^= LastFetchedName.GetHashCode();
        if (LastFetchedId.Length != 0) hash ^= LastFetchedId.GetHashCode();
        hash ^= warning_.GetHashCode();
        return hash;
    }
    public override string ToString() {
        return pb::JsonFormatter.ToDiagnosticString(this);
    }
    /// <summary>
    /// Empty lists write nothing. Each list element gets its own tag, so two rooms produce two
    /// separate tag-18 records.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
        if (Status != false) {
            output.WriteRawTag(8);
            output.WriteBool(Status);
        }
        roomList_.WriteTo(output, _repeated_roomList_codec);
        userList_.WriteTo(output, _repeated_userList_codec);
        // Enum 0 is not written, so a reader cannot tell an explicit 0 from a missing error code.
        if (ErrorCode != 0) {
            output.WriteRawTag(32);
            output.WriteEnum((int) ErrorCode);
        }
        if (ErrorMsg.Length != 0) {
            output.WriteRawTag(42);
            output.WriteString(ErrorMsg);
        }
        if (PageSize != 0) {
            output.WriteRawTag(48);
            output.WriteUInt32(PageSize);
        }
        if (LastFetchedName.Length != 0) {
            output.WriteRawTag(58);
            output.WriteString(LastFetchedName);
        }
        if (LastFetchedId.Length != 0) {
            output.WriteRawTag(66);
            output.WriteString(LastFetchedId);
        }
        warning_.WriteTo(output, _repeated_warning_codec);
    }
    /// <summary>
    /// The list sizes come from the same codecs that WriteTo uses, which keeps the two totals in
    /// step.
    /// </summary>
    public int CalculateSize() {
        int size = 0;
        if (Status != false) {
            size += 1 + 1;
        }
        size += roomList_.CalculateSize(_repeated_roomList_codec);
        size += userList_.CalculateSize(_repeated_userList_codec);
        if (ErrorCode != 0) {
            size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ErrorCode);
        }
        if (ErrorMsg.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorMsg);
        }
        if (PageSize != 0) {
            size += 1 + pb::CodedOutputStream.ComputeUInt32Size(PageSize);
        }
        if (LastFetchedName.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(LastFetchedName);
        }
        if (LastFetchedId.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(LastFetchedId);
        }
        size += warning_.CalculateSize(_repeated_warning_codec);
        return size;
    }
    /// <summary>
    /// Lists from other are appended, not replaced. Merging a reply with two rooms into one that
    /// already has three leaves five, and merging the same reply twice duplicates its entries.
    /// </summary>
    public void MergeFrom(FIZZSearchAckP other) {
        if (other == null) {
            return;
        }
        if (other.Status != false) {
            Status = other.Status;
        }
        roomList_.Add(other.roomList_);
        userList_.Add(other.userList_);
        if (other.ErrorCode != 0) {
            ErrorCode = other.ErrorCode;
        }
        if (other.ErrorMsg.Length != 0) {
            ErrorMsg = other.ErrorMsg;
        }
        if (other.PageSize != 0) {
            PageSize = other.PageSize;
        }
        if (other.LastFetchedName.Length != 0) {
            LastFetchedName = other.LastFetchedName;
        }
        if (other.LastFetchedId.Length != 0) {
            LastFetchedId = other.LastFetchedId;
        }
        warning_.Add(other.warning_);
    }
    /// <summary>
    /// A repeated field may arrive spread across several tags; each occurrence appends one more
    /// element.
    /// </summary>
    public void MergeFrom(pb::CodedInputStream input) {
        uint tag;
        while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
                default:
                    input.SkipLastField();
                    break;
                case 8: {
                    Status = input.ReadBool();
                    break;
                }
                case 18: {
                    roomList_.AddEntriesFrom(input, _repeated_roomList_codec);
                    break;
                }
                case 26: {
                    userList_.AddEntriesFrom(input, _repeated_userList_codec);
                    break;
                }
                case 32: {
                    // The cast from int to the enum never fails, so numbers outside the enum's
                    // named members are kept as they are. The field is assigned directly, which
                    // behaves like the property because its setter has no checks.
                    errorCode_ = (global::FIZZErrorCodesP) input.ReadEnum();
                    break;
                }
                case 42: {
                    ErrorMsg = input.ReadString();
                    break;
                }
                case 48: {
                    PageSize = input.ReadUInt32();
                    break;
                }
                case 58: {
                    LastFetchedName = input.ReadString();
                    break;
                }
                case 66: {
                    LastFetchedId = input.ReadString();
                    break;
                }
                case 74: {
                    warning_.AddEntriesFrom(input, _repeated_warning_codec);
                    break;
                }
            }
        }
    }
}
#endregion Designer generated code
