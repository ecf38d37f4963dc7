using System;
using System.Security.Cryptography;

namespace NETCore.Encrypt
{
    /// <summary>
    /// 超长支持
    /// </summary>
    public class OutofMaxlengthException : Exception
    {
        /// <summary>
        /// 当前使用的密钥的最大长度和加密填充方式支持
        /// </summary>
        public int MaxLength { get; private set; }

        /// <summary>
        /// 错误原因描述
        /// </summary>
        public string ErrorMessage { get; private set; }

        /// <summary>
        /// 密钥长度
        /// </summary>
        public int KeySize { get; private set; }

        /// <summary>
        /// rsa加密填充方式
        /// </summary>
        public RSAEncryptionPadding RSAEncryptionPadding { get; private set; }

        /// <summary>
        /// 构造一个实例
        /// </summary>
        /// <param name="maxLength">字符串长度</param>
        /// <param name="keySize">密钥长度</param>
        /// <param name="rsaEncryptionPadding">rsa加密填充方式</param>
        public OutofMaxlengthException(int maxLength, int keySize, RSAEncryptionPadding rsaEncryptionPadding)
        {
            // This overload leaves ErrorMessage null; only the overload taking a message sets it.
            this.MaxLength = maxLength;
            this.KeySize = keySize;
            this.RSAEncryptionPadding = rsaEncryptionPadding;
        }

        /// <summary>
        /// 构造一个实例
        /// </summary>
        /// <param name="message">自定义错误描述</param>
        /// <param name="maxLength">字符串长度</param>
        /// <param name="keySize">密钥长度</param>
        /// <param name="rsaEncryptionPadding">rsa加密填充方式</param>
        public OutofMaxlengthException(string message, int maxLength, int keySize, RSAEncryptionPadding rsaEncryptionPadding)
            : this(maxLength, keySize, rsaEncryptionPadding)
        {
            // The text is kept only in ErrorMessage. It is not passed to the base Exception, so
            // Message does not carry it.
            this.ErrorMessage = message;
        }
    }
}
