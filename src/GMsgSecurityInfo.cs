#region

using System;
using Telvovio.Security.Service;

#endregion

namespace Telvovio.Support.DataMessage {
    public class GMsgSecurityInfo {
        private bool mbVerifyStatus;


        /// <summary>
        /// Decoded OriginalMessage or Cleartext
        /// </summary>
        private byte[] moOriginalDocument;

        /// <summary>
        /// Certificates used to sign the message
        /// </summary>
        private GCertificate[] moCertificates;

        /// <summary>
        /// Message time stamps
        /// </summary>
        private GTimeStampInfo[] moTimestamps;


        private GSecServiceCommon.HashAlgEnum moHashAlgorithm =
            default(GSecServiceCommon.HashAlgEnum);

        private DateTime mdSigningTime = DateTime.MinValue;

        private int mnErrorNum;

        public bool VerifyStatus {
            get { return mbVerifyStatus; }
            set { mbVerifyStatus = value; }
        }


        /// <summary>
        /// Decoded message content 
        /// </summary>
        public byte[] OriginalDocument {
            get { return moOriginalDocument; }
            set { moOriginalDocument = value; }
        }

        /// <summary>
        /// Certificates used to sign the message
        /// </summary>
        public GCertificate[] Certificates {
            get { return moCertificates; }
            set { moCertificates = value; }
        }

        /// <summary>
        /// Message time stamps
        /// </summary>
        public GTimeStampInfo[] Timestamps {
            get { return moTimestamps; }
            set { moTimestamps = value; }
        }

        public GSecServiceCommon.HashAlgEnum HashAlgorithm {
            get { return moHashAlgorithm; }
            set { moHashAlgorithm = value; }
        }

        public DateTime SigningTime {
            get { return mdSigningTime; }
            set { mdSigningTime = value; }
        }

        public int ErrorNum {
            get { return mnErrorNum; }
            set { mnErrorNum = value; }
        }
    }
}
