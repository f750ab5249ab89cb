/*
 * Lookup tables that turn an integer media ID into a media name string. Two independent tables are
 * kept, and the same number can mean different media in each. For example, 1004 is "Plainpaper" in
 * SiriusMediaIdToPtName, but a different name in MediaIdToPtName, where "Plainpaper" sits under
 * 1000. Callers must therefore pick the table that matches where the ID came from. Every name in
 * the smaller table also appears in the larger one. This lets an ID be carried across through its
 * name: Sirius 1725 gives "PlainPaperforGraphics", whose key in MediaIdToPtName is 1009.
 */
using System.Collections.Generic;

namespace ZalroRia.FENRARIXMediaTypes
{

    /// <summary>
    /// Holds only static data and no methods; both tables are built once, when the type is first
    /// used. Because the collection initializers call Add, a duplicate key in either table throws
    /// while the type initializes. The first access then fails with a TypeInitializationException
    /// rather than silently keeping one entry.
    /// </summary>
    public static class PaperSourceIDs
    {

        /// <summary>
        /// Keys run from 0 to 6032 and are grouped in bands of thousands; 0 maps to "AutoSelect".
        /// Not every number in a band is used, so the indexer throws KeyNotFoundException for gaps
        /// such as 1001, and TryGetValue is needed for IDs that may be absent. readonly fixes only
        /// the reference: code elsewhere can still add, replace or remove entries, and every user
        /// of the type would see the change. The entries appear in ascending key order, but
        /// Dictionary does not promise to enumerate in that order.
        /// </summary>
        public static readonly Dictionary<int, string> MediaIdToPtName = new Dictionary<int, string>
        {

            { 0, "AutoSelect" },

            { 1000, "Plainpaper" },

            { 1002, "PlainPaper283C90gsm29" },

            { 1003, "PlainPaper283C90110gsm29" },

            { 1004, "PlainPaper283E220gsm29" },

            { 1005, "PlainPaperforRetail" },

            { 1007, "PlainPaper2870gsm29" },

            { 1008, "PosterPlain" },

            { 1009, "PlainPaperforGraphics" },

            { 1010, "BrightWhiteBondPaper" },

            { 1011, "HPBrightWhiteInkjetPaper" },

            { 1012, "HPUniversalBondPaper" },

            { 1015, "HPPremiumBondPaper2C3inCore" },

            { 1023, "HP20lbBondwithColorPROTechnology" },

            { 1030, "Plainpaper28durableprintoutingrayscale29" },

            { 1031, "PlainPaper28CAD29" },

            { 1051, "PlainUncoatedFoamBoard" },

            { 1061, "PlainUncoatedCardstock" },

            { 1100, "CoatedPaper" },

            { 1101, "HPCoatedPaper" },

            { 1102, "HPUniversalCoatedPaper" },

            { 1103, "CoatedPaper28CAD29" },

            { 1108, "DigitalBlueprintPaper" },

            { 1110, "HeavyweightCoatedpaper" },

            { 1111, "HPHeavyweightCoatedpaper" },

            { 1112, "HPUniversalHeavyweightCoatedPaper" },

            { 1120, "SuperHeavyweightCoatedPaper" },

            { 1121, "HPSuperHeavyweightPlusMattePaper" },

            { 1151, "WaterBasedCoatedFoamBoard" },

            { 1161, "WaterBasedCoatedCardstock" },

            { 1181, "DigitalBlueprintPaper28highusage29" },

            { 1200, "ColouredPaper" },

            { 1220, "RecycledBondPaper" },

            { 1221, "HPRecycledBondPaper" },

            { 1222, "RecycledPaper" },

            { 1223, "UnlinedCompressedBoard" },

            { 1224, "UnlinedCompressedCardstock" },

            { 1251, "HPSatinWrappingPaper" },

            { 2000, "PhotoGlossPaper" },

            { 2001, "HPPremiumInstantdryGlossPhotoPaper" },

            { 2002, "HPUniversalGlossPhotoPaper" },

            { 2003, "HPUniversalInstantdryGlossPhotoPaper" },

            { 2004, "HPEverydayInstantdryGlossPhotoPaper" },

            { 2005, "HPPremiumGlossPhotoPaper" },

            { 2010, "PhotoSemiGlossSatinPaper" },

            { 2011, "HPPremiumInstantdrySatinPhotoPaper" },

            { 2012, "HPProfessionalInstantdrySatinPhotoPaper" },

            { 2013, "HPUniversalSatinPhotoPaper" },

            { 2014, "HPUniversalInstantdrySatinPhotoPaper" },

            { 2015, "HPEverydayInstantdrySatinPhotoPaper" },

            { 2016, "HPPremiumSatinPhotoPaper" },

            { 2020, "PhotoMattePaper" },

            { 2021, "HPMattePhotoPaper" },

            { 2023, "HPPremiumMattePhotoPaper" },

            { 2030, "PhotoGlossPaper28moreink29" },

            { 2035, "PolypropyleneSatin" },

            { 2040, "PhotoGlossPaper28lessink29" },

            { 2070, "PhotoGlossSemiGlossSatinPaper" },

            { 2080, "PhotoGlsSGlsSatn2Bink" },

            { 2090, "PhotoGlsSGlsSatn2Dink" },

            { 2100, "ProofingGlossPaper" },

            { 2101, "HPProfessionalHighglossContractProofingPaper" },

            { 2110, "ProofingSemiGlossSatinPaper" },

            { 2111, "HPProfessionalSemiglossContractProofingPaper" },

            { 2112, "HPPremiumSemiglossProofingPaper" },

            { 2120, "ProofingMattePaper" },

            { 2121, "HPMatteProofingPaper" },

            { 2300, "PhotoPearlPaper28moreink29" },

            { 2310, "PhotoPearlPaper28lessink29" },

            { 2320, "PhotoBarytePaper" },

            { 2321, "HPPhotoBarytePaper" },

            { 3000, "NaturalTracingPaper" },

            { 3001, "HPNaturalTracingPaper" },

            { 3010, "TranslucentBond" },

            { 3011, "HPTranslucentBondPaper" },

            { 3020, "VellumPaper" },

            { 3030, "GenericNaturalTracingPaper3C65gm2" },

            { 3040, "GenericNaturalTracingPaper3E65gm2" },

            { 3041, "NTPRubberResistant" },

            { 3050, "TechnicalMedia" },

            { 3051, "HPSpecialInkjetPaper" },

            { 3100, "TransparentClearFilm" },

            { 3101, "HPClearFilm" },

            { 3102, "ClearFilmKOD" },

            { 3110, "MatteFilm" },

            { 3111, "HPMatteFilm" },

            { 3113, "HP4milDoubleMatteFilm" },

            { 3114, "HPDoubleMatteFilm" },

            { 3200, "BacklitMaterial" },

            { 3201, "HPPremiumVividColorBacklitFilm" },

            { 3202, "BacklitMaterial28moreink29" },

            { 3203, "HPBacklitPolyesterFilm" },

            { 4000, "Canvas" },

            { 4001, "HPProfessionalMatteCanvas" },

            { 4002, "HPCollectorSatinCanvas" },

            { 4003, "HPArtistMatteCanvas" },

            { 4004, "HPUniversalMatteCanvas" },

            { 4007, "HPRecycledSatinCanvas" },

            { 4021, "HPHahnemFChleSmoothFineArtPaper" },

            { 4031, "HPMatteLithorealisticPaper" },

            { 4052, "HPHahnemFChleTexturedFineArtPaper" },

            { 4060, "FineArtPaper" },

            { 4070, "ThickFineArtPaper28250gm229" },

            { 4090, "Canvas28moreink29" },

            { 4100, "FineArtPearlPaper28moreink29" },

            { 4110, "FineArtPearlPaper28lessink29" },

            { 4130, "Canvas28lessink29" },

            { 4140, "FineArtPaper28lessink29" },

            { 4150, "FineArtPaper28moreink29" },

            { 5000, "Tyvek" },

            { 5002, "HPDurableBannerwithDupontTyvek" },

            { 5004, "BannerwithDuPontTyvek" },

            { 5005, "MohawkwideformatinkjetDuPontTyvek" },

            { 5010, "IndoorBanner" },

            { 5020, "ScrimBanner" },

            { 5021, "HPOpaqueScrim" },

            { 5030, "Polypropylene" },

            { 5031, "HPPremiumMattePolypropylene" },

            { 5032, "HPEverydayMattePolypropylene" },

            { 5033, "HPPolypropylene" },

            { 5035, "PET" },

            { 5036, "PolypropyleneMatte" },

            { 5037, "PolypropyleneGloss" },

            { 5038, "HPProductionMattePolypropylene2C3inCore" },

            { 5052, "HPDurableSemiglossDisplayFilm" },

            { 5053, "HPEverydayBlockoutDisplayFilm" },

            { 5100, "Cling" },

            { 5110, "AdhesivePolypropyleneMatte" },

            { 5113, "HPEverydayAdhesiveMattePolypropylene" },

            { 5120, "AdhesivePaper" },

            { 5130, "AdhesiveVinyl" },

            { 5131, "HPUniversalAdhesiveVynil" },

            { 5132, "HPColorFastAdhesiveVynil" },

            { 5140, "AdhesivePolypropyleneGloss" },

            { 5150, "AdhesivePolypropylene" },

            { 5152, "HPEverydayAdhesiveGlossPolypropylene"},

            { 5160, "Bluebackpaper"},

            { 6000, "PosterMattePaper" },

            { 6001, "HPPostermattesatinpaper" },

            { 6010, "Posterglossypaper" },

            { 6011, "HPPosterglossypaper" },

            { 6020, "PhotoSemiGloss" },

            { 6021, "HPProductionSGlsPosterPaper2C3inCore" },

            { 6030, "Postersatinpaper" },

            { 6031, "HPProductionSatinPosterPaper2C3inCore" },

            { 6032, "HPSatinPosterPaper2C3inCore" }

        };

        /// <summary>
        /// Covers 38 IDs, a subset of the names in MediaIdToPtName under a different numbering. The
        /// keys are not listed in ascending order, and key 0 is a plain paper name here rather than
        /// "AutoSelect". Code that treats 0 as a special value must not assume it means the same in
        /// both tables. Lookups of unlisted IDs throw through the indexer, just as in the larger
        /// table.
        /// </summary>
        public static readonly Dictionary<int, string> SiriusMediaIdToPtName = new Dictionary<int, string>
        {
            { 1004, "Plainpaper" },

            { 1725, "PlainPaperforGraphics" },

            { 1512, "HPUniversalBondPaper" },

            { 1511, "HP20lbBondwithColorPROTechnology" },

            { 0, "PlainPaper28CAD29" },

            { 1530, "CoatedPaper" },

            { 1531, "HPCoatedPaper" },

            { 1532, "HPUniversalCoatedPaper" },

            { 1513, "DigitalBlueprintPaper" },

            { 1550, "HeavyweightCoatedpaper" },

            { 1552, "HPHeavyweightCoatedpaper" },

            { 1551, "HPUniversalHeavyweightCoatedPaper" },

            { 1521, "HPRecycledBondPaper" },

            { 1700, "PhotoGlossPaper" },

            { 1701, "HPUniversalGlossPhotoPaper" },

            { 1703, "HPUniversalInstantdryGlossPhotoPaper" },

            { 1711, "HPPremiumGlossPhotoPaper" },

            { 1710, "PhotoSemiGlossSatinPaper" },

            { 1702, "HPUniversalSatinPhotoPaper" },

            { 1704, "HPUniversalInstantdrySatinPhotoPaper" },

            { 1712, "HPPremiumSatinPhotoPaper" },

            { 1730, "PhotoMattePaper" },

            { 1720, "PolypropyleneSatin" },

            { 1602, "HPNaturalTracingPaper" },

            { 1610, "VellumPaper" },

            { 1600, "GenericNaturalTracingPaper3C65gm2" },

            { 1601, "GenericNaturalTracingPaper3E65gm2" },

            { 1603, "NTPRubberResistant" },

            { 1620, "TransparentClearFilm" },

            { 1622, "HPClearFilm" },

            { 1621, "ClearFilmKOD" },

            { 1630, "MatteFilm" },

            { 1623, "HPMatteFilm" },

            { 1900, "HPHahnemFChleTexturedFineArtPaper" },

            { 1640, "AdhesivePaper" },

            { 1641, "HPUniversalAdhesiveVynil" },

            { 1650, "AdhesivePolypropyleneGloss" },

            { 1642, "HPEverydayAdhesiveGlossPolypropylene" }

        };
    }
}
