/*
 * Declares the reply body for a login code status update, which protobuf-net serializes by field
 * number: a required result code, an optional int and an optional string key. Fields the class
 * does not declare are kept, so they survive a read and a later write.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace message
{
    [Serializable, ProtoContract(Name = @"Login_updateCodeStatusResponse")]
    public class Login_updateCodeStatusResponse : IExtensible
    {
		private int _ret;
		/// <summary>
		/// Required, so protobuf-net writes ret even when it is 0. The optional fields below leave
		/// 0 or an empty string off the wire.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = DataFormat.TwosComplement)]
		public int ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		private int _new_user;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"new_user", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
		public int new_user
		{
			get { return _new_user; }
			set { _new_user = value; }
		}
		private string _login_key = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"login_key", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
		public string login_key
		{
			get { return _login_key; }
			set { _login_key = value; }
		}
        private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
