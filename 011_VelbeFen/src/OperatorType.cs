/*
 * Kinds of arithmetic operator for the four basic operations, with NONE as zero.
 */
namespace VelbeFen
{
    public enum OperatorType
    {
        NONE = 0,       //No operator.
        ADD,            //+
        SUB,            //-
        MUL,            //*
        DIV,            // /
    };
}
