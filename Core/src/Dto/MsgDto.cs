namespace Core.Dto {
    /// <summary>
    /// Dto クラス
    /// </summary>
    public class MsgDto {
        /// <summary>
        /// MARK and BUTTON are nullable, so a missing value stays null rather than zero.
        /// </summary>
        public string MSGCD;
        public string MSG;
        public long? MARK;
        public long? BUTTON;
    }
}
