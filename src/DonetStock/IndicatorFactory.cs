/*
 * Maps an IndicatorType value to a new instance of the matching indicator class through a single
 * switch, behind a lazily created shared factory object. Callers get the factory from
 * CreateInstance and call CreateIndicator once per indicator to add. Each call constructs a fresh
 * object, so per-instance state, such as the GUID-suffixed column names in the DMA, DMI and TRIX
 * indicators, is not shared between two indicators. The returned object holds only constructor
 * defaults; its lines, source columns and periods come from a later SetParam call.
 */
namespace DonetStock
{
    /// <summary>
    /// The private constructor means CreateInstance is the only way to obtain this class.
    /// </summary>
    public class IndicatorFactory
    {
        /// <summary>
        /// Filled on the first CreateInstance call and never reset in this class.
        /// </summary>
        private static IndicatorFactory instance;

        /// <summary>
        /// 构造器
        /// </summary>
        private IndicatorFactory()
        {
        }

        /// <summary>
        /// 创建工厂实例
        /// </summary>
        /// <returns></returns>
        public static IndicatorFactory CreateInstance()
        {
            // The first call creates the instance; later calls return the object stored in the
            // static field.
            if (instance == null)
            {
                instance = new IndicatorFactory();
            }

            return instance;
        }

        /// <summary>
        /// 创建指标
        /// </summary>
        /// <param name="indType"></param>
        /// <returns></returns>
        public BaseIndicator CreateIndicator(IndicatorType indType)
        {
            //声明一个指标变量
            BaseIndicator ind = null;

            // Each case constructs one indicator class. The class names don't always echo the enum
            // name (BS, KDJ, SAR, LJDSMA and others), so this switch is where the mapping is
            // defined.
            switch (indType)
            {
                case IndicatorType.ASI:
                    {
                        ind = new IndicatorAccumulationSwingIndex();
                        break;
                    }
                case IndicatorType.ADTM:
                    {
                        ind = new IndicatorADTM();
                        break;
                    }
                case IndicatorType.ATR:
                    {
                        ind = new IndicatorAverageTrueRange();
                        break;
                    }
                case IndicatorType.BBI:
                    {
                        ind = new IndicatorBullandBearIndex();
                        break;
                    }
                case IndicatorType.BIAS:
                    {
                        ind = new IndicatorBIAS();
                        break;
                    }
                case IndicatorType.BOLL:
                    {
                        ind = new IndicatorBollingerBands();
                        break;
                    }
                case IndicatorType.BS:
                    {
                        ind = new IndicatorExponentialMovingAverageCross();
                        break;
                    }
                case IndicatorType.CCI:
                    {
                        ind = new IndicatorCommodityChannelIndex();
                        break;
                    }
                case IndicatorType.CHAIKIN:
                    {
                        ind = new IndicatorChaikinOscillator();
                        break;
                    }
                case IndicatorType.DDI:
                    {
                        ind = new IndicatorDirectionDeviationIndex();
                        break;
                    }
                // IndicatorDifferentOfMovingAverage sets its own IndType to DMA in its
                // constructor, so the result reports the requested type. The DMI, PVI and TRIX
                // classes do the same for their cases.
                case IndicatorType.DMA:
                    {
                        ind = new IndicatorDifferentOfMovingAverage();
                        break;
                    }
                case IndicatorType.DMI:
                    {
                        ind = new IndicatorDirectionalMovementIndex();
                        break;
                    }
                case IndicatorType.DPO:
                    {
                        ind = new IndicatorDetrendedPriceOscillator();
                        break;
                    }
                case IndicatorType.EMA:
                    {
                        ind = new IndicatorExponentialMovingAverage();
                        break;
                    }
                case IndicatorType.KDJ:
                    {
                        ind = new IndicatorStochasticOscillator();
                        break;
                    }
                case IndicatorType.LWR:
                    {
                        ind = new IndicatorLWR();
                        break;
                    }
                case IndicatorType.MACD:
                    {
                        ind = new IndicatorMACD();
                        break;
                    }
                case IndicatorType.MASS:
                    {
                        ind = new IndicatorMassIndex();
                        break;
                    }
                case IndicatorType.MTM:
                    {
                        ind = new IndicatorMomentumIndex();
                        break;
                    }
                case IndicatorType.NVI:
                    {
                        ind = new IndicatorNegativeVolumeIndex();
                        break;
                    }
                case IndicatorType.OBV:
                    {
                        ind = new IndicatorOnBalanceVolume();
                        break;
                    }
                case IndicatorType.OSC:
                    {
                        ind = new IndicatorOscillator();
                        break;
                    }
                case IndicatorType.PBX:
                    {
                        ind = new IndicatorPBX();
                        break;
                    }
                case IndicatorType.PSY:
                    {
                        ind = new IndicatorPsychologicalLine();
                        break;
                    }
                case IndicatorType.PVI:
                    {
                        ind = new IndicatorPositiveVolumeIndex();
                        break;
                    }
                case IndicatorType.ROC:
                    {
                        ind = new IndicatorRateOfChange();
                        break;
                    }
                case IndicatorType.RSI:
                    {
                        ind = new IndicatorRelativeStrengthIndex();
                        break;
                    }
                case IndicatorType.SAR:
                    {
                        ind = new IndicatorStopAndReveres();
                        break;
                    }
                case IndicatorType.SD:
                    {
                        ind = new IndicatorStandardDeviation();
                        break;
                    }
                case IndicatorType.SLOWKD:
                    {
                        ind = new IndicatorSlowStochasticOscillator();
                        break;
                    }
                // MA and SMA map to two different classes, IndicatorMovingAverage and
                // IndicatorSimpleMovingAverage.
                case IndicatorType.MA:
                    {
                        ind = new IndicatorMovingAverage();
                        break;
                    }
                case IndicatorType.SMA:
                    {
                        ind = new IndicatorSimpleMovingAverage();
                        break;
                    }
                case IndicatorType.TRIX:
                    {
                        ind = new IndicatorTripleExponentiallySmoothedMovingAverage();
                        break;
                    }
                case IndicatorType.VR:
                    {
                        ind = new IndicatorVolumeRatio();
                        break;
                    }
                case IndicatorType.WR:
                    {
                        ind = new IndicatorWilliamsAndRate();
                        break;
                    }
                case IndicatorType.WVAD:
                    {
                        ind = new IndicatorWVAD();
                        break;
                    }

                // A new IndicatorType needs its own case here; without one, CreateIndicator
                // returns null for it.
                case IndicatorType.LC:
                    {
                        ind = new IndicatorLargeCandle();
                        break;
                    }
                case IndicatorType.LJDSMA:
                    {
                        ind = new IndicatorRogerIslandSimpleMovingAverage();
                        break;
                    }
                case IndicatorType.LJDSAR:
                    {
                        ind = new IndicatorRogerIslandStopAndReveres();
                        break;
                    }
            }

            // ind is still null when indType matches no case, so callers must check the result
            // before calling SetParam or anything else on it.
            return ind;
        }
    }
}
