/*
 * Maps step levels to deltas and back: steps 1, 2 and 3 give 24, 12 and 6, and any other step
 * gives 24.
 */
namespace BeldeVel {
    public class Step_Delta_Info {
        private static int DELTA_STEP1 = 24;
        private static int DELTA_STEP2 = 12;
        private static int DELTA_STEP3 = 6;
        public static readonly int DEFAULT_STEP = 1;
        public static readonly int HIGH_STEP = 3;

        public static int GetDeltaByStep(int step) {
            int result = DELTA_STEP1;
            if (step == DEFAULT_STEP) {
                result = DELTA_STEP1;
            }
            else if (step == 2) {
                result = DELTA_STEP2;
            }
            else if (step == 3) {
                result = DELTA_STEP3;
            }
            else {
                result = DELTA_STEP1;
            }
            return result;
        }
        /// <summary>
        /// Uses thresholds rather than exact matches. Deltas above 12 give step 1, deltas above 6
        /// give step 2, and the rest, including 0 and negatives, give HIGH_STEP 3. For example, 20
        /// gives 1 and 8 gives 2.
        /// </summary>
        public static int GetStepByDelta(int delta) {
            int result = DEFAULT_STEP;
            if (delta > DELTA_STEP2) {
                result = DEFAULT_STEP;
            }
            else if (delta > DELTA_STEP3) {
                result = 2;
            }
            else {
                result = HIGH_STEP;
            }
            return result;
        }
    }
}
