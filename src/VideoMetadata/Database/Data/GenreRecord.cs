/*
 * Serialized genre record holding one trimmed, never-null name, plus a static factory that builds
 * a seed list of standard genres. StandardGenres calls the private helper newGenre once for each
 * fixed name. Each record it returns is stamped with the editor "System" and
 * DBConstants.MAX_VERIFY_LEVEL, and its name is set through the trimming setter. Each call builds
 * new instances, so changes a caller makes to the returned list or its records do not affect later
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;

using EltaTo.FENVOZO.Common.Database;
using EltaTo.FENVOZO.Common.Database.Data;
using EltaTo.FENVOZO.VideoMetadata.Database.Data.Base;

namespace EltaTo.FENVOZO.VideoMetadata.Database.Data
{
    [DataContract(Name = "GenreRecord", Namespace = "http://www.alvotor.com/ams/2012")]
    public class GenreRecord : BaseRecordCEVI
    {
        #region attributes

        /// <summary>
        /// Starts as "" so Name never returns null, even before it is set.
        /// </summary>
        private string _name = "";

        #endregion attributes

        #region properties

        /// <summary>
        /// Get / set the name.
        /// </summary>
        [DataMember]
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                // Null and empty become ""; other text is trimmed, so " Drama " is stored as
                // "Drama" and whitespace alone becomes "".
                if (string.IsNullOrEmpty(value))
                {
                    _name = "";
                }
                else
                {
                    _name = value.Trim();
                }
            }
        }

        #endregion properties

        #region constructors

        public GenreRecord()
        {
        } // GenreRecord

        #endregion constructors

        #region methods

        /// <summary>
        /// Represente l'objet sous la forme d'une chaine de caractères.
        /// </summary>
        /// <returns>la chaine.</returns>
        public override string ToString()
        {
            // Output is "Genre: " plus the trimmed name, e.g. "Genre: Horror".
            StringBuilder buf = new StringBuilder();
            buf.Append("Genre: ");
            buf.Append(Name);
            return buf.ToString();
        }

        #endregion methods

        #region static methods

        private static GenreRecord newGenre(string name)
        {
            // Returns null for null or empty input instead of a record with an empty name. Every
            // literal that StandardGenres passes is non-empty, so the standard list holds no
            // nulls.
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            // Seed genres are marked as edited by "System" with the highest verify level.
            return new GenreRecord()
            {
                LastEditedBy = "System",
                VerifyLevel = DBConstants.MAX_VERIFY_LEVEL,
                Name = name
            };
        } // newGenre

        /// <summary>
        /// Returns 46 records in alphabetical order, built anew on each call. Id is never assigned
        /// here, so each record keeps whatever default the base class gives it.
        /// </summary>
        public static List<GenreRecord> StandardGenres()
        {
            return new List<GenreRecord>()
            {
                newGenre("Action"),
                newGenre("Adult"),
                newGenre("Adventure"),
                newGenre("Animation"),
                newGenre("Anime"),
                newGenre("Art House"),
                newGenre("Biographical"),
                newGenre("Bollywood"),
                newGenre("Christian"),
                newGenre("Classic"),
                newGenre("Comedy"),
                newGenre("Concert"),
                newGenre("Crime"),
                newGenre("Cult"),
                newGenre("Disaster"),
                newGenre("Documentary"),
                newGenre("Drama"),
                newGenre("Educational"),
                newGenre("Epic"),
                newGenre("Family"),
                newGenre("Fantasy"),
                newGenre("Fitness"),
                newGenre("Historical"),
                newGenre("History"),
                newGenre("Hong Kong Action"),
                newGenre("Horror"),
                newGenre("International"),
                newGenre("Martial Arts"),
                newGenre("Military"),
                newGenre("Music"),
                newGenre("Musical"),
                newGenre("Mystery"),
                newGenre("Noir"),
                newGenre("Religious"),
                newGenre("Road"),
                newGenre("Romance"),
                newGenre("Sci-Fi"),
                newGenre("Short"),
                newGenre("Sports"),
                newGenre("Superhero"),
                newGenre("Supernatural"),
                newGenre("Suspense"),
                newGenre("Thriller"),
                newGenre("Travel"),
                newGenre("War"),
                newGenre("Western")
            };
        } // StandardGenres

        #endregion static methods
    } // GenreRecord
} // EltaTo.FENVOZO.VideoMetadata.Database.Data
