/*
 * Stores one word item record as ten int32 and four string protobuf fields, and encodes it to and
 * decodes it from the binary wire format. Every field follows a zero-means-unset rule: WriteTo,
 * CalculateSize, GetHashCode and MergeFrom(WordItemEntity) skip a field that is 0 or empty, so
 * such a value is never written and never overwrites another. MergeFrom(CodedInputStream) maps
 * each known tag back to its property and keeps unrecognised tags in _unknownFields, which WriteTo
 * appends after the known fields. The string setters reject null, which lets the other methods
 * read Length without a null check.
 */
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;

namespace SyriTra {
    public sealed class WordItemEntity : IMessage<WordItemEntity> {
        private UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static MessageParser<WordItemEntity> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static MessageDescriptor Descriptor {
            // Index 0 selects this message in the descriptor's message list; WordItemDB reads
            // index 1.
            get { return WordItemEntityReflection.Descriptor.MessageTypes[0]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        MessageDescriptor IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public WordItemEntity() {

        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public WordItemEntity(WordItemEntity other) : this() {
            // Copies all fourteen field values, and the copy gets its own clone of the unknown
            // field set rather than sharing the source's.
            id_ = other.id_;
            iconPath_ = other.iconPath_;
            itemType_ = other.itemType_;
            itemName_ = other.itemName_;
            wordID_ = other.wordID_;
            itemEff_ = other.itemEff_;
            superpositionType_ = other.superpositionType_;
            superpositionUP_ = other.superpositionUP_;
            useNum_ = other.useNum_;
            delayTime_ = other.delayTime_;
            startPos_ = other.startPos_;
            endPos_ = other.endPos_;
            levelID_ = other.levelID_;
            wordType_ = other.wordType_;
            _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public WordItemEntity Clone() {
            return new WordItemEntity(this);
        }


        /// <summary>
        /// Each FieldNumber constant is the number inside the wire tag, where the tag is (number
        /// &lt;&lt; 3) | wire type: Id gives (1 &lt;&lt; 3) | 0 = 8 for a varint, and IconPath
        /// gives (2 &lt;&lt; 3) | 2 = 18 for a length-delimited string.
        /// </summary>
        public const int IdFieldNumber = 1;
        private int id_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Id {
            get { return id_; }
            set {
                id_ = value;
            }
        }

        public const int IconPathFieldNumber = 2;
        private string iconPath_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string IconPath {
            get { return iconPath_; }
            set {
                // CheckNotNull throws ArgumentNullException for null, so this field always holds a
                // string, empty by default, and the Length checks elsewhere cannot hit null.
                iconPath_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        public const int ItemTypeFieldNumber = 3;
        private int itemType_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int ItemType {
            get { return itemType_; }
            set {
                itemType_ = value;
            }
        }

        public const int ItemNameFieldNumber = 4;
        private string itemName_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string ItemName {
            get { return itemName_; }
            set {
                itemName_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        public const int WordIDFieldNumber = 5;
        private int wordID_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int WordID {
            get { return wordID_; }
            set {
                wordID_ = value;
            }
        }

        public const int ItemEffFieldNumber = 6;
        private int itemEff_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int ItemEff {
            get { return itemEff_; }
            set {
                itemEff_ = value;
            }
        }

        public const int SuperpositionTypeFieldNumber = 7;
        private int superpositionType_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int SuperpositionType {
            get { return superpositionType_; }
            set {
                superpositionType_ = value;
            }
        }

        public const int SuperpositionUPFieldNumber = 8;
        private int superpositionUP_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int SuperpositionUP {
            get { return superpositionUP_; }
            set {
                superpositionUP_ = value;
            }
        }

        public const int UseNumFieldNumber = 9;
        private int useNum_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int UseNum {
            get { return useNum_; }
            set {
                useNum_ = value;
            }
        }

        public const int DelayTimeFieldNumber = 10;
        private int delayTime_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int DelayTime {
            get { return delayTime_; }
            set {
                delayTime_ = value;
            }
        }

        public const int StartPosFieldNumber = 11;
        private string startPos_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string StartPos {
            get { return startPos_; }
            set {
                startPos_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        public const int EndPosFieldNumber = 12;
        private string endPos_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string EndPos {
            get { return endPos_; }
            set {
                endPos_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        public const int LevelIDFieldNumber = 13;
        private int levelID_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int LevelID {
            get { return levelID_; }
            set {
                levelID_ = value;
            }
        }

        public const int WordTypeFieldNumber = 14;
        private int wordType_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int WordType {
            get { return wordType_; }
            set {
                wordType_ = value;
            }
        }



        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
            // The as cast yields null for null or any other type, and the typed Equals then
            // returns false.
            return Equals(other as WordItemEntity);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(WordItemEntity other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // Compares every field in declaration order and returns at the first difference;
            // strings compare by value, so two separately built messages with equal contents are
            // equal. Unknown fields take part too, so a message that carries an unrecognised tag
            // differs from one without it.
            if (Id != other.Id) return false;
            if (IconPath != other.IconPath) return false;
            if (ItemType != other.ItemType) return false;
            if (ItemName != other.ItemName) return false;
            if (WordID != other.WordID) return false;
            if (ItemEff != other.ItemEff) return false;
            if (SuperpositionType != other.SuperpositionType) return false;
            if (SuperpositionUP != other.SuperpositionUP) return false;
            if (UseNum != other.UseNum) return false;
            if (DelayTime != other.DelayTime) return false;
            if (StartPos != other.StartPos) return false;
            if (EndPos != other.EndPos) return false;
            if (LevelID != other.LevelID) return false;
            if (WordType != other.WordType) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
            int hash = 1;
            // Only non-default fields are XORed into the starting value 1, so an all-default
            // message with no unknown fields hashes to 1. An int hashes to itself, so a message
            // with only Id = 7 hashes to 1 ^ 7 = 6.
            if (Id != 0) hash ^= Id.GetHashCode();
            if (IconPath.Length != 0) hash ^= IconPath.GetHashCode();
            if (ItemType != 0) hash ^= ItemType.GetHashCode();
            if (ItemName.Length != 0) hash ^= ItemName.GetHashCode();
            if (WordID != 0) hash ^= WordID.GetHashCode();
            if (ItemEff != 0) hash ^= ItemEff.GetHashCode();
            if (SuperpositionType != 0) hash ^= SuperpositionType.GetHashCode();
            if (SuperpositionUP != 0) hash ^= SuperpositionUP.GetHashCode();
            if (UseNum != 0) hash ^= UseNum.GetHashCode();
            if (DelayTime != 0) hash ^= DelayTime.GetHashCode();
            if (StartPos.Length != 0) hash ^= StartPos.GetHashCode();
            if (EndPos.Length != 0) hash ^= EndPos.GetHashCode();
            if (LevelID != 0) hash ^= LevelID.GetHashCode();
            if (WordType != 0) hash ^= WordType.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString() {
            return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
            // Each field is written as its one-byte tag followed by the value, only when it is
            // non-default, and in field-number order; a message with every field at 0 or empty and
            // no unknown fields writes zero bytes.
            if (Id != 0) {
                output.WriteRawTag(8);
                output.WriteInt32(Id);
            }
            if (IconPath.Length != 0) {
                // Tag 18 marks a length-delimited string, written as a length prefix followed by
                // its UTF-8 bytes.
                output.WriteRawTag(18);
                output.WriteString(IconPath);
            }
            if (ItemType != 0) {
                output.WriteRawTag(24);
                output.WriteInt32(ItemType);
            }
            if (ItemName.Length != 0) {
                output.WriteRawTag(34);
                output.WriteString(ItemName);
            }
            if (WordID != 0) {
                output.WriteRawTag(40);
                output.WriteInt32(WordID);
            }
            if (ItemEff != 0) {
                output.WriteRawTag(48);
                output.WriteInt32(ItemEff);
            }
            if (SuperpositionType != 0) {
                output.WriteRawTag(56);
                output.WriteInt32(SuperpositionType);
            }
            if (SuperpositionUP != 0) {
                output.WriteRawTag(64);
                output.WriteInt32(SuperpositionUP);
            }
            if (UseNum != 0) {
                output.WriteRawTag(72);
                output.WriteInt32(UseNum);
            }
            if (DelayTime != 0) {
                output.WriteRawTag(80);
                output.WriteInt32(DelayTime);
            }
            if (StartPos.Length != 0) {
                output.WriteRawTag(90);
                output.WriteString(StartPos);
            }
            if (EndPos.Length != 0) {
                output.WriteRawTag(98);
                output.WriteString(EndPos);
            }
            if (LevelID != 0) {
                output.WriteRawTag(104);
                output.WriteInt32(LevelID);
            }
            if (WordType != 0) {
                // Tag 112 = (14 << 3) | 0 is the highest known tag and still fits in one varint
                // byte, since values below 128 need only one; this is what lets CalculateSize add
                // 1 for every tag.
                output.WriteRawTag(112);
                output.WriteInt32(WordType);
            }
            // Unknown fields always come last, after every known field.
            if (_unknownFields != null) {
                _unknownFields.WriteTo(output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
            // Must stay in step with WriteTo: each condition here mirrors one there, and each
            // leading 1 is the single tag byte.
            int size = 0;
            if (Id != 0) {
                // ComputeInt32Size gives the varint length: Id = 5 costs 1 + 1 = 2 bytes, Id = 300
                // costs 1 + 2 = 3, and a negative Id is sign-extended to a 10-byte varint, costing
                // 11.
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Id);
            }
            if (IconPath.Length != 0) {
                // ComputeStringSize counts the length prefix plus the UTF-8 byte count, so
                // IconPath = "ab" costs 1 + 1 + 2 = 4 bytes.
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(IconPath);
            }
            if (ItemType != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(ItemType);
            }
            if (ItemName.Length != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(ItemName);
            }
            if (WordID != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(WordID);
            }
            if (ItemEff != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(ItemEff);
            }
            if (SuperpositionType != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(SuperpositionType);
            }
            if (SuperpositionUP != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(SuperpositionUP);
            }
            if (UseNum != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(UseNum);
            }
            if (DelayTime != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(DelayTime);
            }
            if (StartPos.Length != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(StartPos);
            }
            if (EndPos.Length != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(EndPos);
            }
            if (LevelID != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(LevelID);
            }
            if (WordType != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(WordType);
            }
            if (_unknownFields != null) {
                // The unknown field set reports its own size with its tags included, so no extra
                // byte is added here.
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(WordItemEntity other) {
            // A null source leaves this message unchanged.
            if (other == null) {
                return;
            }
            // Only non-default source values overwrite, so merging cannot reset a field to 0 or
            // empty: merging {Id = 0, UseNum = 4} into {Id = 9, UseNum = 1} yields {Id = 9, UseNum
            // = 4}.
            if (other.Id != 0) {
                Id = other.Id;
            }
            if (other.IconPath.Length != 0) {
                IconPath = other.IconPath;
            }
            if (other.ItemType != 0) {
                ItemType = other.ItemType;
            }
            if (other.ItemName.Length != 0) {
                ItemName = other.ItemName;
            }
            if (other.WordID != 0) {
                WordID = other.WordID;
            }
            if (other.ItemEff != 0) {
                ItemEff = other.ItemEff;
            }
            if (other.SuperpositionType != 0) {
                SuperpositionType = other.SuperpositionType;
            }
            if (other.SuperpositionUP != 0) {
                SuperpositionUP = other.SuperpositionUP;
            }
            if (other.UseNum != 0) {
                UseNum = other.UseNum;
            }
            if (other.DelayTime != 0) {
                DelayTime = other.DelayTime;
            }
            if (other.StartPos.Length != 0) {
                StartPos = other.StartPos;
            }
            if (other.EndPos.Length != 0) {
                EndPos = other.EndPos;
            }
            if (other.LevelID != 0) {
                LevelID = other.LevelID;
            }
            if (other.WordType != 0) {
                WordType = other.WordType;
            }
            // The source's unknown fields are added to this message's set, which is created when
            // this side has none yet.
            _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            uint tag;
            // Reads tags until ReadTag returns 0 at the end of the input. A field seen twice keeps
            // the last value read, and a field absent from the input keeps whatever value this
            // message already had.
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                    default:
                        // Any tag not matched below, including a known field number with another
                        // wire type such as 9 for field 1, is kept in _unknownFields so WriteTo
                        // can emit it again.
                        _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                    case 8: {
                            Id = input.ReadInt32();
                            break;
                        }
                    case 18: {
                            // Assigning through the property rather than the field keeps the
                            // non-null rule for strings.
                            IconPath = input.ReadString();
                            break;
                        }
                    case 24: {
                            ItemType = input.ReadInt32();
                            break;
                        }
                    case 34: {
                            ItemName = input.ReadString();
                            break;
                        }
                    case 40: {
                            WordID = input.ReadInt32();
                            break;
                        }
                    case 48: {
                            ItemEff = input.ReadInt32();
                            break;
                        }
                    case 56: {
                            SuperpositionType = input.ReadInt32();
                            break;
                        }
                    case 64: {
                            SuperpositionUP = input.ReadInt32();
                            break;
                        }
                    case 72: {
                            UseNum = input.ReadInt32();
                            break;
                        }
                    case 80: {
                            DelayTime = input.ReadInt32();
                            break;
                        }
                    case 90: {
                            StartPos = input.ReadString();
                            break;
                        }
                    case 98: {
                            EndPos = input.ReadString();
                            break;
                        }
                    case 104: {
                            LevelID = input.ReadInt32();
                            break;
                        }
                    case 112: {
                            // WordType is the last known field; any higher field number falls to
                            // the default branch and is kept as unknown.
                            WordType = input.ReadInt32();
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// The parser creates an empty entity through this factory and merges the input into it, so
        /// fields missing from the input stay at 0 or empty.
        /// </summary>
        private static readonly MessageParser<WordItemEntity> _parser = new MessageParser<WordItemEntity>(() => new WordItemEntity());


    }
}
