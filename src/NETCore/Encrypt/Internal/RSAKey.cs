namespace NETCore.Encrypt.Internal
{
    /// <summary>
    /// RSA密钥信息对象，PublicKey或PrivateKey
    /// </summary>
    public class RSAKey
    {
        /// <summary>
        /// 公钥
        /// </summary>
        public string PublicKey { get; set; }
        /// <summary>
        /// 私钥
        /// </summary>
        public string PrivateKey { get; set; }
        /// <summary>
        /// 公钥的指数
        /// </summary>
        public string Exponent { get; set; }
        /// <summary>
        /// 公钥的模数
        /// </summary>
        public string Modulus { get; set; }
    }
}
