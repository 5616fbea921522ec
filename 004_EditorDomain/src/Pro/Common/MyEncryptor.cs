namespace Pro.Common
{
    /// <summary>
    /// 加密/解密: hands on to Prilarix.Common.Encryptor.MyEncryptor, so a text one program
    /// encrypts (the workbench's session and user arguments) the other decrypts.
    /// </summary>
    public class MyEncryptor
    {
        public static readonly MyEncryptor Local = new MyEncryptor(Prilarix.Common.Encryptor.MyEncryptor.Local);

        private readonly Prilarix.Common.Encryptor.MyEncryptor encryptor;

        private MyEncryptor(Prilarix.Common.Encryptor.MyEncryptor aEncryptor)
        {
            encryptor = aEncryptor;
        }

        public string MyEncryption(string aText)
        {
            return encryptor.MyEncryption(aText);
        }

        public string MyDecryption(string aText)
        {
            return encryptor.MyDecryption(aText);
        }
    }
}
