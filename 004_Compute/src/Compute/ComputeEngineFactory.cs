/*
 * Keeps one process-wide instruction-set choice in a static field that starts as CXX.
 * SetInstructType overrides it, and CalcInstructType replaces it with the result of native
 * detection.
 */
namespace Compute {
    public class ComputeEngineFactory {
        private static InstructType m_InstructType = InstructType.CXX;
        public static InstructType GetInstructType() {
            return m_InstructType;
        }

        public static void SetInstructType(InstructType type) {
            m_InstructType = type;
        }

        public static void CalcInstructType() {
            ComputeEngine.CEInstructType type = CEInterface.DetectInstructType();
            // Any detected value other than the CXX or AVX codes falls through to SSE.
            if (type == ComputeEngine.CEInstructType.CEInstuctCXX)
                m_InstructType = InstructType.CXX;
            else if (type == ComputeEngine.CEInstructType.CIN_AVX)
                m_InstructType = InstructType.AVX;
            else
                m_InstructType = InstructType.SSE;
        }
    };

}
