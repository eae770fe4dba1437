/*
 * A protobuf-net message whose only member is the required int holder, field number 1. Because
 * holder is marked IsRequired, it is written even when it is 0. Any unknown fields are kept in
 * extensionObject through IExtensible.
 */
using System;
using ProtoBuf;

//---------------------------- 以下内容是协议定义，支持ProtoBuf序列化和反序列化

namespace Protocol
{
    /// <summary>
    /// 空白消息体
    /// </summary>
    [ProtoContract(Name = "EmptyMsg")]
    [Serializable]
    public class EmptyMsg : IExtensible
    {
        private int _holder;
        private IExtension extensionObject;

        public EmptyMsg() { }

        [ProtoMember(1, IsRequired = true, Name = "holder", DataFormat = DataFormat.TwosComplement)]
        public int holder
        {
            get { return _holder; }
            set { _holder = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
