/*
 * Exposes each persisted game option as a typed enum property. Every property pairs a storage key
 * with a default. The getter asks the base class for the stored value or the default and casts it
 * to the enum, and the setter saves the enum's integer value under the same key. Because values
 * are stored as integers, reordering or renumbering an enum changes what existing stored values
 * mean.
 */
using Assets.FenvilorLib.Unity3D.LocalStorage;

namespace Assets.Scripts.Pages.Settings {
    public class OptionsProvider : OptionsProviderBase
    {
        #region NumbersRange

        /// <summary>
        /// The key is the string NumbersRange while the constant is named LearnNumbersRangeName;
        /// changing the string would stop values stored under the old key from being found.
        /// </summary>
        private const string LearnNumbersRangeName = "NumbersRange";
        private const EnumNumbersRange LearnNumbersRangeDefault = EnumNumbersRange.From1To10;

        public EnumNumbersRange NumbersRange
        {
            get
            {
                return (EnumNumbersRange)GetValueOrDefault(LearnNumbersRangeName, LearnNumbersRangeDefault);
            }
            set
            {
                // Only the integer is stored, never the member name.
                Save(LearnNumbersRangeName, (int)value);
            }
        }

        #endregion

        #region AdditionRange

        private const string AdditionRangeName = "AdditionRange";
        /// <summary>
        /// Addition and subtraction both default to 0 - 10, while the numbers range defaults to 1 -
        /// 10.
        /// </summary>
        private const EnumAdditionRange AdditionRangeDefault = EnumAdditionRange.From0To10;

        public EnumAdditionRange AdditionRange
        {
            get
            {
                return (EnumAdditionRange)GetValueOrDefault(AdditionRangeName, AdditionRangeDefault);
            }
            set
            {
                Save(AdditionRangeName, (int)value);
            }
        }
        #endregion

        #region SubtractionRange

        private const string SubtractionRangeName = "SubtractionRange";
        private const EnumSubtractionRange SubtractionRangeDefault = EnumSubtractionRange.From0To10;

        public EnumSubtractionRange SubtractionRange
        {
            get
            {
                return (EnumSubtractionRange)GetValueOrDefault(SubtractionRangeName, SubtractionRangeDefault);
            }
            set
            {
                Save(SubtractionRangeName, (int)value);
            }
        }

        #endregion

        #region AdvancedExerciseRange

        private const string AdvancedExerciseRangeName = "AdvancedExerciseRange";
        /// <summary>
        /// Defaults to 0 - 10, the second of the six ranges the advanced exercise bar offers.
        /// </summary>
        private const EnumAdvancedExerciseRange AdvancedExerciseRangeDefault = EnumAdvancedExerciseRange.From0To10;

        public EnumAdvancedExerciseRange AdvancedExerciseRange
        {
            get
            {
                return (EnumAdvancedExerciseRange)GetValueOrDefault(AdvancedExerciseRangeName, AdvancedExerciseRangeDefault);
            }
            set
            {
                Save(AdvancedExerciseRangeName, (int)value);
            }
        }

        #endregion

        #region CompareRange

        private const string CompareRangeName = "CompareRange";
        /// <summary>
        /// The compare range defaults to From1To20, the second of the four ranges offered by the
        /// find-max/min bar.
        /// </summary>
        private const EnumCompareRange CompareRangeDefault = EnumCompareRange.From1To20;

        public EnumCompareRange CompareRange
        {
            get
            {
                return (EnumCompareRange)GetValueOrDefault(CompareRangeName, CompareRangeDefault);
            }
            set
            {
                Save(CompareRangeName, (int)value);
            }
        }

        #endregion

        #region CountBalloons

        private const string CountBalloonsName = "CountBalloons";
        /// <summary>
        /// Balloons2 is the same choice as the first of the three balloon buttons in the
        /// find-max/min bar.
        /// </summary>
        private const EnumCountBalloons CountBalloonsDefault = EnumCountBalloons.Balloons2;

        public EnumCountBalloons CountBalloons
        {
            get
            {
                return (EnumCountBalloons)GetValueOrDefault(CountBalloonsName, CountBalloonsDefault);
            }
            set
            {
                Save(CountBalloonsName, (int)value);
            }
        }

        #endregion

        #region FindMatchSize

        private const string FindMatchSizeName = "FindMatchSize";
        /// <summary>
        /// Size3X2 is the smallest of the five grid sizes offered in the matching settings bar.
        /// </summary>
        private const EnumFindMatchSize FindMatchSizeDefault = EnumFindMatchSize.Size3X2;

        public EnumFindMatchSize FindMatchSize
        {
            get
            {
                return (EnumFindMatchSize)GetValueOrDefault(FindMatchSizeName, FindMatchSizeDefault);
            }
            set
            {
                Save(FindMatchSizeName, (int)value);
            }
        }

        #endregion

    }
}
