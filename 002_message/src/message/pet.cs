/*
 * Request and response message contracts for pet operations, mapped to the protobuf wire format by
 * protobuf-net attributes. Each class only stores fields: its ProtoMember tags decide how each
 * property is encoded, and its extension object keeps any tags it does not recognise when decoded.
 * The classes share no state and call nothing in one another, except that some hold instances of
 * other message types as nested fields. Repeated fields are get-only lists created with the
 * object, so decoding fills them in place. Scalar fields marked optional with a zero default are
 * left out of the output when zero, while required ones are always written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    /// <summary>
    /// Carries a result code, two repeated nested-message lists and one more integer. All four tags
    /// are optional on the wire, so a freshly constructed instance with empty lists encodes to zero
    /// bytes.
    /// </summary>
    [ProtoContract(Name = "Pet_ChangeRoomResponse")]
    [Serializable]
    public class Pet_ChangeRoomResponse : IExtensible
    {
        private int _ret;
        /// <summary>
        /// Created once and never replaced. protobuf-net has no setter to call, so on decode it
        /// adds each incoming element to this list. Decoding into an instance that already holds
        /// elements appends to them rather than replacing them.
        /// </summary>
        private readonly List<Pet_OnePet> _pets = new List<Pet_OnePet>();
        private readonly List<Pet_RoomInfo> _rooms = new List<Pet_RoomInfo>();
        private int _pet_on_formation;
        /// <summary>
        /// Store for unknown tags met while decoding. It stays null until something asks for it
        /// with createIfMissing set to true.
        /// </summary>
        private IExtension extensionObject;

        public Pet_ChangeRoomResponse() { }

        /// <summary>
        /// Explicit interface member, so it is reachable only through an IExtensible reference.
        /// Extensible.GetExtensionObject creates the store lazily and writes it back through the
        /// ref parameter; every class below repeats this pattern.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// Optional with default 0, so a ret of 0 is not written, and an absent tag reads back as
        /// 0; a reader cannot tell the two apart. A ret of 5 encodes as 08 05: the key is tag 1
        /// shifted left three bits, with wire type 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        /// <summary>
        /// Each element is written as its own length-prefixed tag 2 record holding a nested
        /// message, and list order is kept on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"pets", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Pet_OnePet> pets
        {
            get { return _pets; }
        }

        [global::ProtoBuf.ProtoMember(3, Name = @"rooms", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Pet_RoomInfo> rooms
        {
            get { return _rooms; }
        }

        /// <summary>
        /// TwosComplement is plain varint, not ZigZag, so a negative value such as -1 costs ten
        /// bytes after the key rather than one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"pet_on_formation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int pet_on_formation
        {
            get { return _pet_on_formation; }
            set { _pet_on_formation = value; }
        }
    }

    /// <summary>
    /// Holds only a repeated integer list, so an empty list produces an empty message.
    /// </summary>
    [ProtoContract(Name = "Pet_SellPetRequest")]
    [Serializable]
    public class Pet_SellPetRequest : IExtensible
    {
        private readonly List<int> _sell_pets = new List<int>();
        private IExtension extensionObject;

        public Pet_SellPetRequest() { }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// IsPacked is not set, so each integer goes out as a separate tag 1 varint: the list [3,
        /// 7] encodes as 08 03 08 07.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"sell_pets", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> sell_pets
        {
            get { return _sell_pets; }
        }
    }

    /// <summary>
    /// The integer list sits under tag 2 here, not tag 1 as in the request, because ret takes tag
    /// 1. The request and response layouts therefore do not line up.
    /// </summary>
    [ProtoContract(Name = "Pet_SellPetResponse")]
    [Serializable]
    public class Pet_SellPetResponse : IExtensible
    {
        private int _ret;
        private readonly List<int> _sell_pets = new List<int>();
        private int _silver;
        private IExtension extensionObject;

        public Pet_SellPetResponse() { }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        [global::ProtoBuf.ProtoMember(2, Name = @"sell_pets", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> sell_pets
        {
            get { return _sell_pets; }
        }

        /// <summary>
        /// Optional with a zero default, so a silver of 0 is omitted and reads back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"silver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int silver
        {
            get { return _silver; }
            set { _silver = value; }
        }
    }

    /// <summary>
    /// Both fields are required, so even zero values are written. A request with pet_id 0 and
    /// item_id 0 still encodes as 08 00 10 00, where 10 is the key for tag 2 with wire type 0.
    /// </summary>
    [ProtoContract(Name = "Pet_MoodBoostRequest")]
    [Serializable]
    public class Pet_MoodBoostRequest : IExtensible
    {
        private int _pet_id;
        private int _item_id;
        private IExtension extensionObject;

        public Pet_MoodBoostRequest() { }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pet_id
        {
            get { return _pet_id; }
            set { _pet_id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }
    }

    /// <summary>
    /// Three single nested-message fields, each with default null. A null one is not written, and
    /// on decode an absent tag leaves the property null, so each must be checked before it is
    /// dereferenced.
    /// </summary>
    [ProtoContract(Name = "Pet_MoodBoostResponse")]
    [Serializable]
    public class Pet_MoodBoostResponse : IExtensible
    {
        private int _ret;
        private Pet_OnePet _pet;
        private Pet_RoomInfo _room;
        private Item_OneItem _item;
        private IExtension extensionObject;

        public Pet_MoodBoostResponse() { }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        /// <summary>
        /// DataFormat.Default on a class type writes a length-prefixed nested message under tag 2;
        /// the same holds for tags 3 and 4 below.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"pet", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public Pet_OnePet pet
        {
            get { return _pet; }
            set { _pet = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"room", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public Pet_RoomInfo room
        {
            get { return _room; }
            set { _room = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"item", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public Item_OneItem item
        {
            get { return _item; }
            set { _item = value; }
        }
    }

    /// <summary>
    /// Every field is optional with default 0, so any field left at 0 is dropped from the output.
    /// The receiver decodes those bytes exactly as if the field had never been set.
    /// </summary>
    [ProtoContract(Name = "Pet_WashPetRequest")]
    [Serializable]
    public class Pet_WashPetRequest : IExtensible
    {
        private int _item_id;
        private int _pet_id;
        private int _wash_num;

        private IExtension extensionObject;

        public Pet_WashPetRequest() { }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int pet_id
        {
            get { return _pet_id; }
            set { _pet_id = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"wash_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int wash_num
        {
            get { return _wash_num; }
            set { _wash_num = value; }
        }
    }

    /// <summary>
    /// Here ret is required, unlike in Pet_ChangeRoomResponse, so a 0 result is still sent as 08
    /// 00. The other scalars are optional and vanish when zero.
    /// </summary>
    [ProtoContract(Name = "Pet_WashPetResponse")]
    [Serializable]
    public class Pet_WashPetResponse : IExtensible
    {
        private int _ret;
        private int _pet_id;
        /// <summary>
        /// Repeated nested messages under tag 3, written one record per element. The list is filled
        /// in place on decode.
        /// </summary>
        private readonly List<Pet_AddAttrValue> _add_attrs = new List<Pet_AddAttrValue>();
        private int _item_num;
        private int _item_id;
        private int _act_wash_times;
        private IExtension extensionObject;

        public Pet_WashPetResponse() { }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int pet_id
        {
            get { return _pet_id; }
            set { _pet_id = value; }
        }

        [global::ProtoBuf.ProtoMember(3, Name = @"add_attrs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Pet_AddAttrValue> add_attrs
        {
            get { return _add_attrs; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"item_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int item_num
        {
            get { return _item_num; }
            set { _item_num = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        /// <summary>
        /// Tag 6 is the highest in this message. Tags 1 to 3 match Pet_ReplaceWashInfoResponse in
        /// number and type, so these bytes decoded as that class fill its three fields and leave
        /// tags 4 to 6 in its extension object.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"act_wash_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int act_wash_times
        {
            get { return _act_wash_times; }
            set { _act_wash_times = value; }
        }
    }

    /// <summary>
    /// pet_id is required and always written, while type is optional and dropped when 0. A request
    /// for pet 4 with type 0 therefore encodes as just 08 04.
    /// </summary>
    [ProtoContract(Name = "Pet_ReplaceWashInfoRequest")]
    [Serializable]
    public class Pet_ReplaceWashInfoRequest : IExtensible
    {
        private int _pet_id;
        private int _type;

        private IExtension extensionObject;

        public Pet_ReplaceWashInfoRequest() { }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pet_id
        {
            get { return _pet_id; }
            set { _pet_id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
    }

    /// <summary>
    /// ret is required, pet_id is optional, and attrs is a repeated nested list under tag 3. An
    /// empty attrs list adds nothing to the output.
    /// </summary>
    [ProtoContract(Name = "Pet_ReplaceWashInfoResponse")]
    [Serializable]
    public class Pet_ReplaceWashInfoResponse : IExtensible
    {
        private int _ret;
        private int _pet_id;
        private readonly List<Pet_AddAttrValue> _attrs = new List<Pet_AddAttrValue>();
        private IExtension extensionObject;

        public Pet_ReplaceWashInfoResponse() { }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int pet_id
        {
            get { return _pet_id; }
            set { _pet_id = value; }
        }

        [global::ProtoBuf.ProtoMember(3, Name = @"attrs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Pet_AddAttrValue> attrs
        {
            get { return _attrs; }
        }
    }

    /// <summary>
    /// The single field is required, so even a pet_id of 0 yields the two bytes 08 00 instead of an
    /// empty message.
    /// </summary>
    [ProtoContract(Name = "Pet_UpgradeWashLimitRequest")]
    [Serializable]
    public class Pet_UpgradeWashLimitRequest : IExtensible
    {
        private int _pet_id;

        private IExtension extensionObject;

        public Pet_UpgradeWashLimitRequest() { }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pet_id
        {
            get { return _pet_id; }
            set { _pet_id = value; }
        }
    }

    /// <summary>
    /// ret is required and always written. The remaining scalars are optional and dropped when
    /// zero.
    /// </summary>
    [ProtoContract(Name = "Pet_UpgradeWashLimitResponse")]
    [Serializable]
    public class Pet_UpgradeWashLimitResponse : IExtensible
    {
        private int _ret;
        private int _pet_id;
        /// <summary>
        /// Declared third but tagged 5. The tag, not the declaration order, fixes this field's wire
        /// identity, and protobuf-net writes members in tag order, so this list comes after gold
        /// and limit_num in the output.
        /// </summary>
        private readonly List<Pet_AddAttrValue> _limit_attrs = new List<Pet_AddAttrValue>();
        private int _gold;
        private int _limit_num;
        private IExtension extensionObject;

        public Pet_UpgradeWashLimitResponse() { }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int pet_id
        {
            get { return _pet_id; }
            set { _pet_id = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int gold
        {
            get { return _gold; }
            set { _gold = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"limit_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int limit_num
        {
            get { return _limit_num; }
            set { _limit_num = value; }
        }

        [global::ProtoBuf.ProtoMember(5, Name = @"limit_attrs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Pet_AddAttrValue> limit_attrs
        {
            get { return _limit_attrs; }
        }
    }

    /// <summary>
    /// Both fields are optional with default 0, so an all-zero request encodes to zero bytes.
    /// </summary>
    [ProtoContract(Name = "Pet_ChangeSkillRequest")]
    [Serializable]
    public class Pet_ChangeSkillRequest : IExtensible
    {
        private int _pet_id;
        private int _item_id;

        private IExtension extensionObject;

        public Pet_ChangeSkillRequest() { }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int pet_id
        {
            get { return _pet_id; }
            set { _pet_id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }
    }

    /// <summary>
    /// ret is required and the other scalars are optional. skills is one nested message, not a
    /// list, so a second tag 5 record on decode is merged into the same object rather than added.
    /// </summary>
    [ProtoContract(Name = "Pet_ChangeSkillResponse")]
    [Serializable]
    public class Pet_ChangeSkillResponse : IExtensible
    {
        private int _ret;
        private int _pet_id;
        private int _item_id;
        private int _item_num;
        private Pet_SkillInfo _skills;

        private IExtension extensionObject;

        public Pet_ChangeSkillResponse() { }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int pet_id
        {
            get { return _pet_id; }
            set { _pet_id = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"item_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int item_num
        {
            get { return _item_num; }
            set { _item_num = value; }
        }

        /// <summary>
        /// Default null: a null skills is not written, and if tag 5 is absent on decode the
        /// property stays null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"skills", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public Pet_SkillInfo skills
        {
            get { return _skills; }
            set { _skills = value; }
        }
    }

    /// <summary>
    /// Same tags and int types as Pet_ReplaceWashInfoRequest, so the bytes are interchangeable. The
    /// only difference is that pet_id is optional here, which only changes whether a zero pet_id
    /// gets written.
    /// </summary>
    [ProtoContract(Name = "Pet_ReplaceSkillRequest")]
    [Serializable]
    public class Pet_ReplaceSkillRequest : IExtensible
    {
        private int _pet_id;
        private int _type;

        private IExtension extensionObject;

        public Pet_ReplaceSkillRequest() { }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int pet_id
        {
            get { return _pet_id; }
            set { _pet_id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
    }

    /// <summary>
    /// ret is required and always written; the three other scalars are optional and dropped when
    /// zero.
    /// </summary>
    [ProtoContract(Name = "Pet_ReplaceSkillResponse")]
    [Serializable]
    public class Pet_ReplaceSkillResponse : IExtensible
    {
        private int _ret;
        private int _pet_id;
        private int _type;
        private int _skill_id;

        private IExtension extensionObject;

        public Pet_ReplaceSkillResponse() { }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int pet_id
        {
            get { return _pet_id; }
            set { _pet_id = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"skill_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int skill_id
        {
            get { return _skill_id; }
            set { _skill_id = value; }
        }
    }

    /// <summary>
    /// Pet_EquipInfo and Pet_EquipRequest share tags, names and formats, so bytes from one decode
    /// as the other. Both fields are optional, so zeros are omitted.
    /// </summary>
    [ProtoContract(Name = "Pet_EquipInfo")]
    [Serializable]
    public class Pet_EquipInfo : IExtensible
    {
        private int _general_id;
        private int _pet_id;
        private IExtension extensionObject;

        public Pet_EquipInfo() { }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"general_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int general_id
        {
            get { return _general_id; }
            set { _general_id = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int pet_id
        {
            get { return _pet_id; }
            set { _pet_id = value; }
        }
    }

    [ProtoContract(Name = "Pet_EquipRequest")]
    [Serializable]
    public class Pet_EquipRequest : IExtensible
    {
        private int _general_id;
        private int _pet_id;
        private IExtension extensionObject;

        public Pet_EquipRequest() { }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"general_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int general_id
        {
            get { return _general_id; }
            set { _general_id = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int pet_id
        {
            get { return _pet_id; }
            set { _pet_id = value; }
        }
    }

    /// <summary>
    /// ret is required; infos repeats tag 2, one length-prefixed Pet_EquipInfo record per element,
    /// kept in list order.
    /// </summary>
    [ProtoContract(Name = "Pet_EquipResponse")]
    [Serializable]
    public class Pet_EquipResponse : IExtensible
    {
        private int _ret;
        private readonly List<Pet_EquipInfo> _infos = new List<Pet_EquipInfo>();
        private IExtension extensionObject;

        public Pet_EquipResponse() { }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        [global::ProtoBuf.ProtoMember(2, Name = @"infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Pet_EquipInfo> infos
        {
            get { return _infos; }
        }
    }
}
