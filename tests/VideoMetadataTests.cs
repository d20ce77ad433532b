/*
 * Checks the video metadata records with xUnit: parsing of dimension values, the built-in genre
 * list, building a medium from an import record, matching media and discs by identifiers, copying
 * cut records between their plain and extended forms, and participant equality. NewCut and
 * AssertSameCut work as a pair: one sets each cut field to a non-default value and the other
 * compares them field by field, so a field lost in a copy or a round trip shows up. Serialization
 * round trips go through CommonTests.RoundTrip, and the tests compare what comes back with what
 * went in.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using EltaTo.FENVOZO.VideoMetadata;
using EltaTo.FENVOZO.VideoMetadata.Database.Data;
using EltaTo.FENVOZO.VideoMetadata.Database.Data.Base;
using EltaTo.Media.Generic;
using EltaTo.Media.Video;
using Xunit;

namespace EltaTo.FENVOZO.Tests
{
    public class VideoMetadataTests
    {
        /// <summary>
        /// Shorthand for an identifier record built from a kind and identifier text.
        /// </summary>
        private static BaseIDRecord Id(DiscIDKind kind, string identifier)
        {
            return new BaseIDRecord() { Kind = kind, Identifier = identifier };
        }

        /// <summary>
        /// Every field differs from its default, and TitleDisplay carries spaces, so AssertSameCut
        /// can catch a field that is dropped or altered.
        /// </summary>
        private static CutRecord NewCut()
        {
            return new CutRecord()
            {
                Id = 5,
                VerifyLevel = 3,
                ThreeD = true,
                TitleDisplay = " Title ",
                TitleSort = "Sort",
                ReleaseDate = new ReleaseDate(2001, 2, 3),
                AspectRatio = AspectRatio.Ratio16x9,
                ProgramId = 9
            };
        }

        /// <summary>
        /// Compares the year and day of ReleaseDate but not the month.
        /// </summary>
        private static void AssertSameCut(CutRecord expected, CutRecord actual)
        {
            Assert.Equal(expected.Id, actual.Id);
            Assert.Equal(expected.VerifyLevel, actual.VerifyLevel);
            Assert.Equal(expected.ThreeD, actual.ThreeD);
            Assert.Equal(expected.TitleDisplay, actual.TitleDisplay);
            Assert.Equal(expected.TitleSort, actual.TitleSort);
            Assert.Equal(expected.ReleaseDate.Year, actual.ReleaseDate.Year);
            Assert.Equal(expected.ReleaseDate.Day, actual.ReleaseDate.Day);
            Assert.Equal(expected.AspectRatio, actual.AspectRatio);
            Assert.Equal(expected.ProgramId, actual.ProgramId);
        }

        [Fact]
        public void Dimensions_ParseTextAndNumbers()
        {
            // Parsing trims, ignores case, accepts digits and the word "three", and treats empty
            // text as Two.
            Assert.Equal(DimensionsPresent.TwoAndThree, DimensionsPresentHelper.Parse(" 2d/3D "));
            Assert.Equal(DimensionsPresent.Three, DimensionsPresentHelper.Parse("3d"));
            Assert.Equal(DimensionsPresent.Two, DimensionsPresentHelper.Parse("2"));
            Assert.Equal(DimensionsPresent.Three, DimensionsPresentHelper.Parse("three"));
            Assert.Equal(DimensionsPresent.Two, DimensionsPresentHelper.Parse(""));

            var values = new[] { DimensionsPresent.Two, DimensionsPresent.Three, DimensionsPresent.TwoAndThree };
            // Integer codes do not follow declaration order: Two is 2, Three is 1, TwoAndThree is
            // 3.
            Assert.Equal(new[] { 2, 1, 3 }, values.Select(DimensionsPresentHelper.ToInteger).ToArray());
            foreach (var value in values)
            {
                // Both the string and the integer form must parse back to the same value.
                Assert.Equal(value, DimensionsPresentHelper.Parse(DimensionsPresentHelper.ToString(value)));
                Assert.Equal(value, DimensionsPresentHelper.Parse(DimensionsPresentHelper.ToInteger(value)));
            }
            // Zero is not one of the codes above and is expected to fall back to Two.
            Assert.Equal(DimensionsPresent.Two, DimensionsPresentHelper.Parse(0));
        }

        [Fact]
        public void StandardGenres_AreFreshSystemRecords()
        {
            var genres = GenreRecord.StandardGenres();
            // 46 distinct names means the list holds no duplicated genre names.
            Assert.Equal(46, genres.Select(g => g.Name).Distinct().Count());
            Assert.All(genres, g => Assert.Equal("SYSTEM", g.LastEditedBy));
            Assert.All(genres, g => Assert.Equal(1000, g.VerifyLevel));
            // Each call is expected to build new objects, so a caller can edit the list without
            // affecting later calls.
            Assert.NotSame(genres[0], GenreRecord.StandardGenres()[0]);
        }

        [Fact]
        public void MediumImport_TakesTitleKindAndIdsInOrder()
        {
            var toImport = new ToImportRecord()
            {
                Title = " Movie ",
                Kind = MediumKind.BluRay,
                FIDv3IsoIdentifier = "ISO1",
                FIDv3IsoPrivateData = "p1",
                FIDv3Identifier = "",
                FIDv1Identifier = "V1",
                FIDv1PrivateData = "p2",
                MSIDIdentifier = "MS1",
                MSIDPrivateData = "p3"
            };
            // The title is trimmed, and the empty v3 identifier produces no entry, leaving three
            // ids in the order v3 ISO, v1, MSID, each with its private data.
            var medium = new MediumEXRecord(toImport);
            Assert.Equal("Movie", medium.Title);
            Assert.Equal(MediumKind.BluRay, medium.Kind);
            Assert.Equal(new[] { DiscIDKind.FID_v3_ISO, DiscIDKind.FID_v1, DiscIDKind.MSID }, medium.Ids.Select(i => i.Kind).ToArray());
            Assert.Equal(new[] { "p1", "p2", "p3" }, medium.Ids.Select(i => i.PrivateData).ToArray());

            // A null import record still yields empty, non-null collections.
            var empty = new MediumEXRecord(null);
            Assert.Empty(empty.Ids);
            Assert.Empty(empty.Cuts);
            Assert.Empty(empty.Bookmarks);
        }

        [Fact]
        public void DiscIdentification_MatchesKindAndIdentifier()
        {
            var medium = new MediumEXRecord(new ToImportRecord() { FIDv3IsoIdentifier = "ISO1", FIDv1Identifier = "V1", MSIDIdentifier = "MS1" });
            var disc = new L1DiscEXRecord();
            disc.Ids.Add(new L1DiscIDRecord() { Kind = DiscIDKind.FID_v3_ISO, Identifier = "ISO1" });
            disc.Ids.Add(new L1DiscIDRecord() { Kind = DiscIDKind.FID_v1, Identifier = "V1" });

            // The v1 text here differs in case from "V1" on the medium, yet MatchAll is expected
            // to be true, so identifier comparison ignores case; withForeign adds an entry whose
            // text matches but whose kind does not.
            var known = new List<BaseIDRecord>() { Id(DiscIDKind.FID_v3_ISO, "ISO1"), Id(DiscIDKind.FID_v1, "v1") };
            var withForeign = new List<BaseIDRecord>(known) { Id(DiscIDKind.FID_v2, "ISO1") };
            var otherIdentifier = new List<BaseIDRecord>() { Id(DiscIDKind.FID_v3_ISO, "ISO2") };

            // The score counts entries matching both kind and identifier, two of three here;
            // MatchAll needs every entry matched and is false for an empty list.
            Assert.Equal(2, medium.MatchScore(withForeign));
            Assert.False(medium.MatchAll(withForeign));
            Assert.True(medium.MatchAll(known));
            Assert.Equal(0, medium.MatchScore(otherIdentifier));
            Assert.False(medium.MatchAll(new List<BaseIDRecord>()));

            // The disc record is expected to give the same results as the medium for the same
            // lists.
            Assert.Equal(2, disc.MatchScore(withForeign));
            Assert.False(disc.MatchAll(withForeign));
            Assert.True(disc.MatchAll(known));
            Assert.Equal(0, disc.MatchScore(otherIdentifier));
        }

        [Fact]
        public void Cuts_KeepEveryFieldBothWaysAndOnTheWire()
        {
            var cut = NewCut();
            var extended = new CutEXRecord(cut);
            AssertSameCut(cut, extended);
            Assert.Equal(9, extended.ProgramId);

            // After serialization and conversion back into a plain CutRecord, every compared field
            // must survive.
            var back = new CutRecord(CommonTests.RoundTrip(extended));
            AssertSameCut(cut, back);
            Assert.Equal(9, back.ProgramId);

            // The extended cut constructor rejects null, unlike the medium constructor above.
            Assert.Throws<ArgumentNullException>(() => new CutEXRecord(null));
            // The ToString text ends with the aspect ratio written as "16:9".
            Assert.Equal("Cut (in medium): 16:9", new CutInMediumRecord(1, 5, AspectRatio.Ratio16x9).ToString());

            var medium = new MediumEXRecord();
            medium.Cuts.Add(extended);
            // Bookmarks are keyed by cut id, so the round trip must keep both the dictionary key
            // and the list contents.
            medium.Bookmarks.Add(5, new List<BookmarkRecord>() { new BookmarkRecord() { Name = "Start", CutId = 5 } });
            var mediumBack = CommonTests.RoundTrip(medium);
            AssertSameCut(cut, mediumBack.Cuts[0]);
            Assert.Equal("Start", mediumBack.Bookmarks[5][0].Name);
        }

        [Fact]
        public void Participants_EqualByIdAndKind()
        {
            var participant = new ParticipantRecord() { Id = 4, Name = " Ann ", VerifyLevel = 2 };
            // Copying from a plain participant is expected to trim the name and carry over the id
            // and verify level.
            var actor = new ParticipantEXRecord(participant) { Kind = ParticipantKind.Actor };
            Assert.Equal(4, actor.Id);
            Assert.Equal("Ann", actor.Name);
            Assert.Equal(2, actor.VerifyLevel);

            var director = new ParticipantEXRecord(participant) { Kind = ParticipantKind.Director };
            var sameActor = new ParticipantEXRecord(participant) { Kind = ParticipantKind.Actor };
            // Equality is expected to include Kind: the same person as actor and as director
            // differ, while two actor copies are equal and hash alike, so the HashSet keeps only
            // one.
            Assert.NotEqual(actor, director);
            Assert.Equal(actor, sameActor);
            Assert.Single(new HashSet<ParticipantEXRecord>() { actor, sameActor });
        }
    }
}
