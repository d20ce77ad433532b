/*
 * Extends a participant record with a ParticipantKind and a series-regular flag. It redefines
 * equality so that two instances match only when Id and Kind are both equal.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Cryptography;

using EltaTo.Media.Generic;
using EltaTo.FENVOZO.Common.Database.Data;
using EltaTo.FENVOZO.Common.Database.Data.Base;

namespace EltaTo.FENVOZO.VideoMetadata.Database.Data
{
    [DataContract(Name = "ParticipantEXRecord", Namespace = "http://www.alvotor.com/ams/2012")]
    public class ParticipantEXRecord : ParticipantRecord
    {
        [DataMember]
        public ParticipantKind Kind
        {
            get
            {
                return _kind;
            }
            set
            {
                _kind = value;
            }
        }

        [DataMember]
        public bool SeriesRegular
        {
            get
            {
                return _seriesRegular;
            }
            set
            {
                _seriesRegular = value;
            }
        }

        public ParticipantEXRecord()
        {
        }

        /// <summary>
        /// Throws ArgumentNullException on null, then copies Id, Created, LastEditedBy,
        /// LastEditedOn, VerifyLevel and Name. Kind and SeriesRegular are left at their default
        /// values.
        /// </summary>
        public ParticipantEXRecord(ParticipantRecord participant)
        {
            if (participant == null)
            {
                throw new ArgumentNullException("participant");
            }
            Id = participant.Id;
            Created = participant.Created;
            LastEditedBy = participant.LastEditedBy;
            LastEditedOn = participant.LastEditedOn;
            VerifyLevel = participant.VerifyLevel;
            Name = participant.Name;
        } // constructor

        public override bool Equals(object obj)
        {
            // Another ParticipantEXRecord is equal when both Id and Kind match, so Id 7 recorded
            // under two different kinds counts as two distinct entries. Any other object falls
            // back to the base comparison.
            if (obj is ParticipantEXRecord)
            {
                return ((ParticipantEXRecord)obj).Id == Id
                    && ((ParticipantEXRecord)obj).Kind == Kind;
            }
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        private ParticipantKind _kind;
        private bool _seriesRegular;
    } // ParticipantEXRecord
}
