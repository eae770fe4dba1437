/*
 * A protobuf-net message with one required int, msg_id, written as field number 1 in plain varint
 * form. Through IExtensible, fields it does not know are kept in extensionObject, so they survive
 * being read and written again.
 */
using System;
using ProtoBuf;

namespace Pprotocol
{
    /// <summary>
    /// 样本消息
    /// </summary>
    [ProtoContract(Name = "SampleMsg")]
    [Serializable]
    public class SampleMsg : IExtensible
    {
        private int _msg_id;
        private IExtension extensionObject;

        public SampleMsg() { }

        /// <summary>
        ///	消息ID  消息发送方会把模块ID与消息id同步过来
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "msg_id", DataFormat = DataFormat.TwosComplement)]
        public int msg_id
        {
            get { return _msg_id; }
            set { _msg_id = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
