/*
 * Maps an input key to a result string by normalizing the key and checking it against a fixed
 * sequence of StringTable entries. Resolve is the single static entry point. It may drop one
 * leading character and lowercases the remainder. It then walks an if-chain in which the first
 * equal entry picks the returned StringTable value. No state is kept between calls, and a key that
 * matches nothing falls through to one default at the end.
 */
using App.Resources;

namespace Localization
{
    /// <summary>
    /// Has no fields and keeps no instance state; all of its behaviour is in the static Resolve
    /// method, so it is called without construction.
    /// </summary>
    public class TextKeyResolver
    {
        /// <summary>
        /// Every return path ends in a StringTable call. A null key throws NullReferenceException
        /// at the StartsWith call, because no null check comes before it.
        /// </summary>
        public static string Resolve(string key)
        {
            // StartsWith(string) without a StringComparison argument compares using the current
            // culture, so this prefix test can depend on the thread's culture settings.
            if (key.StartsWith(StringTable.br()))
            {
                // Substring(1) removes exactly the first character. The test is not repeated, so
                // at most one character is stripped before matching.
                key = key.Substring(1);
            }
            // ToLower() with no argument applies the current culture's casing rules. The lowered
            // text is what every comparison below sees; the original key is not compared again.
            string text = key.ToLower();
            // Each test is an ordinal, case-sensitive string equality, evaluated top to bottom.
            // The first match returns at once, so if two entries ever held the same text, only the
            // earlier branch could be reached.
            if (text == StringTable.DU())
            {
                return StringTable.Ei();
            }
            if (text == StringTable.Du())
            {
                return StringTable.EJ();
            }
            // The DV, Dv and DW entries all return Ej(). For example, text equal to the Dv() value
            // fails the DV() test, matches on the next one, and returns Ej(), the same value an
            // input matching DV() gets.
            if (text == StringTable.DV())
            {
                return StringTable.Ej();
            }
            if (text == StringTable.Dv())
            {
                return StringTable.Ej();
            }
            if (text == StringTable.DW())
            {
                return StringTable.Ej();
            }
            if (text == StringTable.Dw())
            {
                return StringTable.EK();
            }
            if (text == StringTable.DX())
            {
                return StringTable.Ek();
            }
            if (text == StringTable.Dx())
            {
                return StringTable.EL();
            }
            // DY() returns EK(), the same result as Dw() three tests earlier. Keys that share a
            // result are therefore not always adjacent in the chain, so searching by result value
            // is needed to find every key that leads to it.
            if (text == StringTable.DY())
            {
                return StringTable.EK();
            }
            if (text == StringTable.Dy())
            {
                return StringTable.El();
            }
            if (text == StringTable.DZ())
            {
                return StringTable.EM();
            }
            if (text == StringTable.Dz())
            {
                return StringTable.Em();
            }
            if (text == StringTable.dA())
            {
                return StringTable.EN();
            }
            if (text == StringTable.da())
            {
                return StringTable.En();
            }
            if (text == StringTable.dB())
            {
                return StringTable.EO();
            }
            if (text == StringTable.db())
            {
                return StringTable.Eo();
            }
            if (text == StringTable.dC())
            {
                return StringTable.EP();
            }
            if (text == StringTable.dc())
            {
                return StringTable.Ep();
            }
            if (text == StringTable.dD())
            {
                return StringTable.EQ();
            }
            if (text == StringTable.dd())
            {
                return StringTable.Eq();
            }
            // The dE() and de() entries both lead to CZ(), so the returned value alone cannot tell
            // these two inputs apart.
            if (text == StringTable.dE())
            {
                return StringTable.CZ();
            }
            if (text == StringTable.de())
            {
                return StringTable.CZ();
            }
            if (text == StringTable.dF())
            {
                return StringTable.ER();
            }
            if (text == StringTable.df())
            {
                return StringTable.Er();
            }
            // The dG, dg and dH entries all return ES(), and the dh and dI pair that follows both
            // return Es(). Changing the result of one branch in such a group leaves the others as
            // they were, so grouped keys must be edited together to stay aligned.
            if (text == StringTable.dG())
            {
                return StringTable.ES();
            }
            if (text == StringTable.dg())
            {
                return StringTable.ES();
            }
            if (text == StringTable.dH())
            {
                return StringTable.ES();
            }
            if (text == StringTable.dh())
            {
                return StringTable.Es();
            }
            if (text == StringTable.dI())
            {
                return StringTable.Es();
            }
            if (text == StringTable.di())
            {
                return StringTable.ET();
            }
            if (text == StringTable.dJ())
            {
                return StringTable.Et();
            }
            // dj, dK and dk form another three-key group returning EU(), followed by the dL and dl
            // pair returning Eu().
            if (text == StringTable.dj())
            {
                return StringTable.EU();
            }
            if (text == StringTable.dK())
            {
                return StringTable.EU();
            }
            if (text == StringTable.dk())
            {
                return StringTable.EU();
            }
            if (text == StringTable.dL())
            {
                return StringTable.Eu();
            }
            if (text == StringTable.dl())
            {
                return StringTable.Eu();
            }
            if (text == StringTable.dM())
            {
                return StringTable.EV();
            }
            if (text == StringTable.dm())
            {
                return StringTable.Ev();
            }
            if (text == StringTable.dN())
            {
                return StringTable.EW();
            }
            if (text == StringTable.dn())
            {
                return StringTable.Ew();
            }
            if (text == StringTable.dO())
            {
                return StringTable.EX();
            }
            // The @ prefix is needed because do is a reserved C# keyword; @do() calls the
            // StringTable member of that name.
            if (text == StringTable.@do())
            {
                return StringTable.Ex();
            }
            if (text == StringTable.dP())
            {
                return StringTable.Ex();
            }
            if (text == StringTable.dp())
            {
                return StringTable.EY();
            }
            if (text == StringTable.dQ())
            {
                return StringTable.Ey();
            }
            if (text == StringTable.dq())
            {
                return StringTable.EZ();
            }
            if (text == StringTable.dR())
            {
                return StringTable.Ez();
            }
            if (text == StringTable.dr())
            {
                return StringTable.eA();
            }
            if (text == StringTable.dS())
            {
                return StringTable.ea();
            }
            if (text == StringTable.ds())
            {
                return StringTable.eB();
            }
            if (text == StringTable.dT())
            {
                return StringTable.eb();
            }
            if (text == StringTable.dt())
            {
                return StringTable.eC();
            }
            if (text == StringTable.dU())
            {
                return StringTable.ec();
            }
            if (text == StringTable.du())
            {
                return StringTable.eD();
            }
            if (text == StringTable.dV())
            {
                return StringTable.ed();
            }
            if (text == StringTable.dv())
            {
                return StringTable.eE();
            }
            if (text == StringTable.dW())
            {
                return StringTable.ee();
            }
            if (text == StringTable.dw())
            {
                return StringTable.eF();
            }
            // dX and dx both return ef(), as do dz and EA further down with eh(). Every other
            // entry from here to the end maps one key to its own result.
            if (text == StringTable.dX())
            {
                return StringTable.ef();
            }
            if (text == StringTable.dx())
            {
                return StringTable.ef();
            }
            if (text == StringTable.dY())
            {
                return StringTable.eG();
            }
            if (text == StringTable.dy())
            {
                return StringTable.eg();
            }
            if (text == StringTable.dZ())
            {
                return StringTable.eH();
            }
            if (text == StringTable.dz())
            {
                return StringTable.eh();
            }
            if (text == StringTable.EA())
            {
                return StringTable.eh();
            }
            if (text == StringTable.Ea())
            {
                return StringTable.eI();
            }
            if (text == StringTable.EB())
            {
                return StringTable.ei();
            }
            if (text == StringTable.Eb())
            {
                return StringTable.eJ();
            }
            if (text == StringTable.EC())
            {
                return StringTable.ej();
            }
            if (text == StringTable.Ec())
            {
                return StringTable.eK();
            }
            if (text == StringTable.ED())
            {
                return StringTable.ek();
            }
            if (text == StringTable.Ed())
            {
                return StringTable.eL();
            }
            if (text == StringTable.EE())
            {
                return StringTable.el();
            }
            if (text == StringTable.Ee())
            {
                return StringTable.eM();
            }
            if (text == StringTable.EF())
            {
                return StringTable.em();
            }
            if (text == StringTable.Ef())
            {
                return StringTable.eN();
            }
            if (text == StringTable.EG())
            {
                return StringTable.en();
            }
            if (text == StringTable.Eg())
            {
                return StringTable.eO();
            }
            if (text == StringTable.EH())
            {
                return StringTable.eo();
            }
            if (text == StringTable.Eh())
            {
                return StringTable.eP();
            }
            if (text == StringTable.EI())
            {
                return StringTable.ep();
            }
            // Reached only when none of the 81 comparisons above matched, with a StringTable call
            // made for each test on the way down. Every unmatched input, whatever its text, gets
            // this same eQ() value.
            return StringTable.eQ();
        }
    }
}
