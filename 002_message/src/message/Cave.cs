/*
 * Declares plain data classes that protobuf-net maps to wire messages. Each public property
 * carries a ProtoMember number, and the serializer reads and writes only those numbers, so the tag
 * numbers, not the property names, define the wire format. The request classes carry one or two
 * optional ids. The response classes start with a required int ret under tag 1 and then hold
 * optional nested messages, ints, longs, lists or byte arrays. Cave_Record travels as a repeated
 * field inside Cave_GetRecordsResponse. Every class keeps an extension store, so tags it does not
 * declare are kept across a read and a later write.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace message
{
	/// <summary>
	/// Response whose tag 1 is a required result code; the nested cave message and the position are
	/// optional. It declares the same tags 1 to 3 with the same types as Cave_StopResponse, so
	/// bytes written from one parse as the other. protobuf-net calls the parameterless constructor
	/// to create an instance before it fills the properties from the stream.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Cave_FinishOccupyResponse")]
	public class Cave_FinishOccupyResponse : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Has no initializer, so a new instance holds 0. Because the member is required, that 0 is
		/// still written rather than skipped.
		/// </summary>
		private int _ret;
		/// <summary>
		/// Stays null until set. A null value writes nothing for tag 2, and reading a message
		/// without tag 2 leaves it null, so callers must check for null before use.
		/// </summary>
		private Cave_Info _cave = null;
		private int _my_cave_pos = default(int);
		/// <summary>
		/// Storage for fields whose tags this class does not declare, created only when needed.
		/// protobuf-net fills it during a read and writes its contents back on serialization, so
		/// unknown tags survive a read-then-write pass.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		public Cave_FinishOccupyResponse() {}
        #region IExtensible 成员
    /// <summary>
    /// Explicit interface implementation, reachable only through an IExtensible reference. With
    /// createIfMissing false it returns null when no store exists yet; with true it allocates the
    /// store through the ref field.
    /// </summary>
    　　　　global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    　　　　{
        	return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
　　　　　}
        #endregion
		/// <summary>
		/// Written as a varint under tag 1. The field key is (1 &lt;&lt; 3) | 0 = 8, so ret = 0
		/// goes out as the two bytes 0x08 0x00. TwosComplement sign-extends negatives to 64 bits,
		/// so ret = -1 takes ten payload bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		/// <summary>
		/// For a class type, the Default data format means a length-delimited embedded message,
		/// with key (2 &lt;&lt; 3) | 2 = 18.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cave", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public Cave_Info cave
		{
			get { return _cave; }
			set { _cave = value; }
		}
		/// <summary>
		/// DefaultValue(0) together with IsRequired false lets protobuf-net leave the tag out when
		/// the value is 0. A reader therefore sees 0 both when 0 was sent and when nothing was
		/// sent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"my_cave_pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int my_cave_pos
		{
			get { return _my_cave_pos; }
			set { _my_cave_pos = value; }
		}
	}
  
	/// <summary>
	/// Request holding two optional ints. A fresh instance serializes to zero bytes, because both
	/// values equal their declared default of 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Cave_StopRequest")]
	public class Cave_StopRequest : global::ProtoBuf.IExtensible
	{
		
		private int _cave_id = default(int);
		private int _area_id = default(int);
		private global::ProtoBuf.IExtension extensionObject;
		public Cave_StopRequest() {}
        #region IExtensible 成员
    　　　　global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    　　　　{
        	return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
　　　　　}
        #endregion
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cave_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int cave_id
		{
			get { return _cave_id; }
			set { _cave_id = value; }
		}
		/// <summary>
		/// The order of the attributes has no effect; tag 2 comes from the ProtoMember number, just
		/// as tag 1 does for cave_id above.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"area_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int area_id
		{
			get { return _area_id; }
			set { _area_id = value; }
		}
	}
  
	/// <summary>
	/// Same member types and tags as Cave_FinishOccupyResponse, so the two are interchangeable on
	/// the wire. Only the class the caller picks tells them apart.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Cave_StopResponse")]
	public class Cave_StopResponse : global::ProtoBuf.IExtensible
	{
		private int _ret;
		private Cave_Info _cave = null;
		private int _my_cave_pos = default(int);
		private global::ProtoBuf.IExtension extensionObject;
		public Cave_StopResponse() {}
        #region IExtensible 成员
    　　　　global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    　　　　{
        	return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
　　　　　}
        #endregion
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cave", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public Cave_Info cave
		{
			get { return _cave; }
			set { _cave = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"my_cave_pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int my_cave_pos
		{
			get { return _my_cave_pos; }
			set { _my_cave_pos = value; }
		}
	}
  
	/// <summary>
	/// Flat record with thirteen scalar or string fields and one byte array, using tags 1 to 14 in
	/// declaration order. Every member is optional, so a record whose values all sit at their
	/// defaults writes nothing.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Cave_Record")]
	public class Cave_Record : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// This int and the fields after it, up to record_id, have no initializer and start at 0.
		/// That matches the DefaultValue on their properties, so new instances do not write them.
		/// </summary>
		private int _record_type;
		private int _record_time;
		/// <summary>
		/// The long members use the same varint encoding as the ints but hold the full 64-bit
		/// range, so a value such as 2147483648 still round-trips.
		/// </summary>
		private long _owner_id;
		private long _target_id;
		private int _target_sid;
		/// <summary>
		/// Starts as the empty string, not null, which matches DefaultValue(""). An unset name
		/// writes nothing, and reading a message without tag 6 leaves it empty.
		/// </summary>
		private string _target_name = string.Empty;
		private int _target_mtid;
		private int _cave_id;
		private int _area_id;
		private int _time_param;
		private int _silver_param;
		private long _replay_id;
		private long _record_id;
		/// <summary>
		/// Null by default, and a null array writes nothing for tag 14.
		/// </summary>
		private byte[] _replay = null;
		private global::ProtoBuf.IExtension extensionObject;
		public Cave_Record() {}
        #region IExtensible 成员
    　　　　global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    　　　　{
        	return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
　　　　　}
        #endregion
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"record_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int record_type
		{
			get { return _record_type; }
			set { _record_type = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"record_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int record_time
		{
			get { return _record_time; }
			set { _record_time = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(long))]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"owner_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long owner_id
		{
			get { return _owner_id; }
			set { _owner_id = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(long))]
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"target_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long target_id
		{
			get { return _target_id; }
			set { _target_id = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"target_sid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int target_sid
		{
			get { return _target_sid; }
			set { _target_sid = value; }
		}
		[global::System.ComponentModel.DefaultValue("")]
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"target_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string target_name
		{
			get { return _target_name; }
			set { _target_name = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"target_mtid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int target_mtid
		{
			get { return _target_mtid; }
			set { _target_mtid = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"cave_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cave_id
		{
			get { return _cave_id; }
			set { _cave_id = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"area_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int area_id
		{
			get { return _area_id; }
			set { _area_id = value; }
		}
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"time_param", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int time_param
		{
			get { return _time_param; }
			set { _time_param = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"silver_param", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int silver_param
		{
			get { return _silver_param; }
			set { _silver_param = value; }
		}
		/// <summary>
		/// replay_id under tag 12 and record_id under tag 13 are separate values.
		/// Cave_GetReplayRequset carries a replay_id and Cave_CounterRequest carries a record_id,
		/// each as a long under tag 1.
		/// </summary>
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"replay_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long replay_id
		{
			get { return _replay_id; }
			set { _replay_id = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(long))]
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"record_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long record_id
		{
			get { return _record_id; }
			set { _record_id = value; }
		}
		/// <summary>
		/// Raw bytes under tag 14, length-delimited with key (14 &lt;&lt; 3) | 2 = 114. A 300-byte
		/// array therefore costs one key byte, a two-byte length prefix and the 300 bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"replay", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public byte[] replay
		{
			get { return _replay; }
			set { _replay = value; }
		}
	}
  
	/// <summary>
	/// Single optional user id. Because 0 is not written, a default request has an empty body.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Cave_GetRecordsRequest")]
	public class Cave_GetRecordsRequest : global::ProtoBuf.IExtensible
	{
		
		private long _user_id = default(long);
		private global::ProtoBuf.IExtension extensionObject;
		public Cave_GetRecordsRequest() {}
        #region IExtensible 成员
    　　　　global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    　　　　{
        	return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
　　　　　}
        #endregion
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long user_id
		{
			get { return _user_id; }
			set { _user_id = value; }
		}
	}
  
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Cave_GetRecordsResponse")]
	public class Cave_GetRecordsResponse : global::ProtoBuf.IExtensible
	{
		private int _ret;
		/// <summary>
		/// Created once and never replaced. With no setter, protobuf-net adds decoded records into
		/// this same list, which is empty rather than null when no records arrive.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Cave_Record> _records = new global::System.Collections.Generic.List<Cave_Record>();
		private global::ProtoBuf.IExtension extensionObject;
		public Cave_GetRecordsResponse() {}
        #region IExtensible 成员
    　　　　global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    　　　　{
        	return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
　　　　　}
        #endregion
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		/// <summary>
		/// Repeated field: each Cave_Record is written as its own length-delimited occurrence of
		/// tag 2, in list order. Reading appends the records in the order they appear, and an empty
		/// list writes nothing.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"records", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Cave_Record> records
		{
			get { return _records; }
		}
	}
  
	/// <summary>
	/// Request carrying one optional long under tag 1.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Cave_CounterRequest")]
	public class Cave_CounterRequest : global::ProtoBuf.IExtensible
	{
		
		private long _record_id = default(long);
		private global::ProtoBuf.IExtension extensionObject;
		public Cave_CounterRequest() {}
        #region IExtensible 成员
    　　　　global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    　　　　{
        	return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
　　　　　}
        #endregion
		[global::System.ComponentModel.DefaultValue(default(long))]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"record_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long record_id
		{
			get { return _record_id; }
			set { _record_id = value; }
		}
	}
  
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Cave_CounterResponse")]
	public class Cave_CounterResponse : global::ProtoBuf.IExtensible
	{
		
		private int _ret;
		private int _area_id = default(int);
		/// <summary>
		/// Both lists are readonly and start empty. A response decoded without tag 3 or tag 4 still
		/// exposes empty lists that can be iterated without a null check.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Cave_SelfInfo> _my_caves = new global::System.Collections.Generic.List<Cave_SelfInfo>();
		private readonly global::System.Collections.Generic.List<Cave_Info> _caves = new global::System.Collections.Generic.List<Cave_Info>();
		private long _record_id = default(long);
		private global::ProtoBuf.IExtension extensionObject;
		public Cave_CounterResponse() {}
        #region IExtensible 成员
    　　　　global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    　　　　{
        	return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
　　　　　}
        #endregion
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"area_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int area_id
		{
			get { return _area_id; }
			set { _area_id = value; }
		}
		/// <summary>
		/// Tag 3 holds Cave_SelfInfo entries and tag 4 holds Cave_Info entries. They are separate
		/// repeated fields, so during a read an entry never lands in the other list.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, Name=@"my_caves", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Cave_SelfInfo> my_caves
		{
			get { return _my_caves; }
		}
  
		[global::ProtoBuf.ProtoMember(4, Name=@"caves", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Cave_Info> caves
		{
			get { return _caves; }
		}
  
		/// <summary>
		/// Optional long under tag 5, written only when it is non-zero.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(default(long))]
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"record_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long record_id
		{
			get { return _record_id; }
			set { _record_id = value; }
		}
	}
  
	/// <summary>
	/// Request carrying one optional long under tag 1; a value of 0 produces an empty body.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Cave_GetReplayRequset")]
	public class Cave_GetReplayRequset : global::ProtoBuf.IExtensible
	{
		
		private long _replay_id = default(long);
		private global::ProtoBuf.IExtension extensionObject;
		public Cave_GetReplayRequset() {}
        #region IExtensible 成员
    　　　　global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    　　　　{
        	return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
　　　　　}
        #endregion
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"replay_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long replay_id
		{
			get { return _replay_id; }
			set { _replay_id = value; }
		}
	}
  
	/// <summary>
	/// Response that pairs a required result code with an optional id and byte array. The byte
	/// array is handled like Cave_Record.replay but sits under tag 3 here.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Cave_GetReplayResponse")]
	public class Cave_GetReplayResponse : global::ProtoBuf.IExtensible
	{
		
		private int _ret;
		private long _replay_id = default(long);
		/// <summary>
		/// Null until set, and it stays null after reading a message that has no tag 3.
		/// </summary>
		private byte[] _replay = null;
		private global::ProtoBuf.IExtension extensionObject;
		public Cave_GetReplayResponse() {}
        #region IExtensible 成员
    　　　　global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    　　　　{
        	return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
　　　　　}
        #endregion
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(long))]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"replay_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long replay_id
		{
			get { return _replay_id; }
			set { _replay_id = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"replay", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public byte[] replay
		{
			get { return _replay; }
			set { _replay = value; }
		}
	}
  
}
