namespace NETCore.Encrypt.Internal
{
    /// <summary>
    /// AES密钥信息对象（密钥和向量字符串都是hex）
    /// </summary>
    public class AESKey
    {
        /// <summary>
        /// 密钥 hex
        /// </summary>
        public string Key { get; set; }
        /// <summary>
        /// IV初始化向量 向量hex
        /// </summary>
        public string IV { get; set; }
    }
}
