namespace Order.Common
{
    using System;
    using ORM.Engine;

    /// <summary>
    /// Represents object PurchaseProtocolFile 
    /// </summary>
    [Serializable]
    public partial class ReductionProtocolFile : DocumentFile
    {
        /// <summary>
        /// Очищает ссылки на протокол
        /// </summary>
        public void ResetReferencesToProtocol()
        {
            //основной протокол
            if (this.ProtocolFile != null)
            {
                // Each back-reference is cleared and saved separately, so a protocol that points
                // at this file no longer refers to it once the method returns.
                this.ProtocolFile.ProtocolFile = null;
                this.ProtocolFile.Save();
            }


            //протокол только со сканом подписи
            if (this.ProtocolWithScanFile != null)
            {
                // ProtocolWithScanFile names the protocol, and the same-named property on that
                // protocol is the one cleared here.
                this.ProtocolWithScanFile.ProtocolWithScanFile = null;
                this.ProtocolWithScanFile.Save();
            }

            //другой файл
            if (this.OtherFile != null)
            {
                // A failure in an earlier Save stops this step, which leaves the links that were
                // already cleared in place.
                this.OtherFile.OtherFile = null;
                this.OtherFile.Save();
            }
        }



        /// <summary>
        /// Gets all attributes of this object class
        /// </summary>
        public static PathsCollection AllBaseAttributes
        {
            get
            {
                // Only the protocol and delayed-publication references are listed, although the
                // class declares more reference properties; anything not listed is left out of
                // this attribute set.
                PathsCollection paths = new PathsCollection();
                
                paths.Add(ReductionProtocolFile.Paths.ReductionProtocolID);
                paths.Add(ReductionProtocolFile.Paths.DelayedPublicationProtocolDocumentID);
                
                return paths;
            }
        }



        /// <summary>
        /// Gets or sets the foreign key ReductionProtocol
        /// </summary>
        public ReductionProtocol ReductionProtocol { get; set; }

        /// <summary>
        /// Gets or sets the foreign key ProtocolFile
        /// </summary>
        public ReductionProtocol ProtocolFile { get; set; }

        /// <summary>
        /// Gets or sets the foreign key ProtocolWithScanFile
        /// </summary>
        public ReductionProtocol ProtocolWithScanFile { get; set; }

        /// <summary>
        /// Gets or sets the foreign key OtherFile
        /// </summary>
        public ReductionProtocol OtherFile { get; set; }

        /// <summary>
        /// Gets or sets the foreign key DelayedPublicationProtocolDocument
        /// </summary>
        public DocumentFile DelayedPublicationProtocolDocument { get; set; }

        /// <summary>
        /// Gets or sets the foreign key Hidden
        /// </summary>
        public ReductionProtocol Hidden { get; set; }
    }
}
