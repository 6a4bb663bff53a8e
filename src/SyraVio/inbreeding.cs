/*
 * Keeps a pedigree in memory as a 1-based array of records and exposes it to COM clients. Each
 * record holds an animal's index, the indices of its two parents (0 for unknown), a factor and F
 * (output_inb). LoadMatrixFile fills the array from a five-column tab-separated file and
 * SaveMatrixFile writes the same columns back. CalcMatrix recomputes factor and F for a range of
 * animals, and CalcMatrix_all and CalcKirva call it for every animal or for one trial mating in
 * the spare slot after the last animal. Only loading allocates the array, so a file must be loaded
 * before any calculation.
 */
using System;
using System.Globalization;
using System.Linq;
using System.IO;
using System.Runtime.InteropServices;

namespace SyraVio
{
    /// <summary>
    /// AutoDual publishes the public fields and methods below as a COM class interface under this
    /// ProgId.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [ProgId("SyraVio.inbreeding")]
    public class inbreeding
    {
        /// <summary>
        /// Records live in slots 1 to MatrixCount; calculations and saving stop at this count.
        /// </summary>
        public long MatrixCount = 0;
        /// <summary>
        /// Slot 0 is never filled, and slot MatrixCount + 1 is the spare slot used by CalcKirva.
        /// </summary>
        public KIRVA[] str_kirva;
        public string ls_error;

        /// <summary>
        /// factor is 0.5 - 0.25 * (F of one parent + F of the other), where an unknown parent
        /// counts as -1.
        /// </summary>
        public struct KIRVA
        {
            public long index;
            public long input_index_av;
            public long input_index_em;
            public decimal output_inb;
            public decimal factor;
        }

        /// <summary>
        /// COM clients can only create the class through this public parameterless constructor.
        /// </summary>
        public inbreeding()
        {

        }


        public string LoadMatrixFile(string filename)
        {
            string ls_line;
            string ls_index, ls_input_index_em, ls_input_index_av, ls_output_inb, ls_factor;
            // The leading space becomes element 0 after the comma split, so the values of line n
            // land at element n, matching the 1-based slots.
            ls_index = ls_input_index_em = ls_input_index_av = ls_output_inb = ls_factor = " ";
            // A file that can't be read leaves the pedigree loaded before it.
            long ll_count = MatrixCount;
            KIRVA[] lstr_kirva = str_kirva;

            try
            {
                if (!File.Exists(filename))
                {
                    return "file_not_Exists";
                }
                
                MatrixCount = 0;
                using (StreamReader sr = new StreamReader(filename))
                {
                    ls_line = sr.ReadLine();

                    while (ls_line != null)
                    {
                        // A line with fewer than five tab fields throws here, and the catch
                        // restores the earlier pedigree.
                        string[] split = ls_line.Split(new Char[] { '\t' });   

                        MatrixCount++;
                        ls_index = ls_index + "," + split[0];
                        ls_input_index_em = ls_input_index_em + "," + split[1];
                        ls_input_index_av = ls_input_index_av + "," + split[2];
                        ls_factor = ls_factor + "," + split[3];
                        ls_output_inb = ls_output_inb + "," + split[4];

                        ls_line = sr.ReadLine();
                    }

                    sr.Close();


                    string[] str_index=ls_index.Split(new Char[] { ',' });
                    string[] str_input_index_em=ls_input_index_em.Split(new Char[] { ',' });
                    string[] str_input_index_av=ls_input_index_av.Split(new Char[] { ',' });
                    string[] str_output_inb=ls_output_inb.Split(new Char[] { ',' });
                    string[] str_factor=ls_factor.Split(new Char[] { ',' });
                    

                    // Two extra slots: the unused slot 0 and the spare slot after the last animal.
                    str_kirva = new KIRVA[MatrixCount + 2];

                    for (long l = 1; l <= MatrixCount; l++)
                    {
                        // Parsing through double accepts text such as "12.0"; the cast to long
                        // truncates any fraction toward zero.
                        str_kirva[l].index = (long)Convert.ToDouble(str_index[l], CultureInfo.InvariantCulture);
                        str_kirva[l].input_index_em = (long)Convert.ToDouble(str_input_index_em[l], CultureInfo.InvariantCulture);
                        str_kirva[l].input_index_av = (long)Convert.ToDouble(str_input_index_av[l], CultureInfo.InvariantCulture);
                        str_kirva[l].output_inb = Convert.ToDecimal(str_output_inb[l], CultureInfo.InvariantCulture);
                        str_kirva[l].factor = Convert.ToDecimal(str_factor[l], CultureInfo.InvariantCulture);
                    }
                }
                             
            }
            catch
            {
                MatrixCount = ll_count;
                str_kirva = lstr_kirva;
                return "eror while read then file";
            }

            return "";
        }

        public string SaveMatrixFile(string sourceFile)
        {

            string ls_line;

            if (!File.Exists(sourceFile))
                File.Delete(sourceFile);

            // The writer creates or overwrites the file, and no exception is caught here, so write
            // errors reach the caller.
            using (StreamWriter sw = new StreamWriter(sourceFile))
            {
                for (long l = 1; l <= MatrixCount; l++)
                {
                    // Columns follow the order LoadMatrixFile reads, and decimals use 15 fixed
                    // places in the invariant culture so they parse back the same way.
                    ls_line = str_kirva[l].index.ToString() + "\t"
                         + str_kirva[l].input_index_em.ToString() + "\t"
                         + str_kirva[l].input_index_av.ToString() + "\t"
                         + str_kirva[l].factor.ToString("0.000000000000000", CultureInfo.InvariantCulture) + "\t"
                         + str_kirva[l].output_inb.ToString("0.000000000000000", CultureInfo.InvariantCulture);

                    sw.WriteLine(ls_line);
                }

                sw.Close();
            }
            return "";

        }

        /// <summary>
        /// Works through animals from al_index_from to al_index_to in order, so an animal's parents
        /// must already have F and factor set, whether from the file or from earlier in the same
        /// range.
        /// </summary>
        public bool CalcMatrix(long al_index_from, long al_index_to)
        {

            long ll_temp, ll_temp2;

            try
            {

                long ll_index_av, ll_index_em;

                decimal ld_iap;

                decimal[] ad_iav = new decimal[MatrixCount + 2];

                long[] al_next = new long[MatrixCount + 2];

                if (al_index_from < 1 | al_index_from > al_index_to) return false;

                decimal ld_kirva_av;
                decimal ld_kirva_em;

                // An upper bound past the spare slot throws inside the try, so false comes back
                // after the earlier animals in the range were already rewritten.
                for (long l = al_index_from; l <= al_index_to; l++)
                {

                    ll_index_av = str_kirva[l].input_index_av;
                    ll_index_em = str_kirva[l].input_index_em;

                    // -1 stands for an unknown parent, so factor is 1.0 with both parents unknown,
                    // 0.75 with one unknown and the other at F 0, and 0.5 with both known at F 0.
                    ld_kirva_av = -1;
                    ld_kirva_em = -1;
                    ad_iav[l] = 0;
                    al_next[l] = 0;

                    if (ll_index_av != 0) ld_kirva_av = str_kirva[ll_index_av].output_inb;

                    if (ll_index_em != 0)  ld_kirva_em = str_kirva[ll_index_em].output_inb;

                    str_kirva[l].factor = 0.5m - 0.25m * (ld_kirva_av + ld_kirva_em);

                    if (ll_index_av == 0 || ll_index_em == 0)
                    {
                        str_kirva[l].output_inb = 0;
                    }
                    else
                    {
                        // Putting the larger parent index first lets the second search below
                        // continue from where the first stopped and still keep the list in
                        // descending order.
                        str_kirva[l].input_index_av = Math.Max(ll_index_av, ll_index_em);
                        str_kirva[l].input_index_em = Math.Min(ll_index_av, ll_index_em);
                        // F starts at -1 and the animal's own weight is 1; the sum of weight² *
                        // factor over the animal and its ancestors, plus this -1, gives F.
                        str_kirva[l].output_inb = -1;
                        ad_iav[l] = 1;


                        // al_next links the animals still to visit in descending index order and
                        // ends at 0, so parents must have lower indices than their offspring for
                        // each ancestor to get every share before it is visited.
                        for (ll_temp2 = l; ll_temp2 != 0;)
                        {
                            ll_temp = ll_temp2;
                            // Each parent receives about half of the current animal's weight.
                            ld_iap = 0.50000000000000000001m * ad_iav[ll_temp];
                            ll_index_av = str_kirva[ll_temp].input_index_av;
                            ll_index_em = str_kirva[ll_temp].input_index_em;

                            if (ll_index_av > 0)
                            {
                                // Moves along the list until the next entry is no longer larger
                                // than the parent, which is the parent's place in the descending
                                // order.
                                for (; al_next[ll_temp] > ll_index_av; ll_temp = al_next[ll_temp]) ;

                                ad_iav[ll_index_av] = ad_iav[ll_index_av] + ld_iap;

                                // A parent already in the list only gets more weight, so each
                                // ancestor is visited once.
                                if (ll_index_av != al_next[ll_temp])
                                {
                                    al_next[ll_index_av] = al_next[ll_temp];
                                    al_next[ll_temp] = ll_index_av;
                                }

                            }

                            if (ll_index_em > 0)
                            {
                                for (; al_next[ll_temp] > ll_index_em; ll_temp = al_next[ll_temp]) ;

                                ad_iav[ll_index_em] = ad_iav[ll_index_em] + ld_iap;

                                if (ll_index_em != al_next[ll_temp])
                                {
                                    al_next[ll_index_em] = al_next[ll_temp];
                                    al_next[ll_temp] = ll_index_em;
                                }
                            }

                            // Full-sib example: parents 3 and 4 both come from founders 1 and 2,
                            // all at F 0, so factors are 1, 1, 0.5, 0.5 and 0.5 for animal 5. The
                            // terms are -1 + 0.5 + 0.125 + 0.125 + 0.25 + 0.25, giving F 0.25.
                            str_kirva[l].output_inb = str_kirva[l].output_inb + (ad_iav[ll_temp2] * ad_iav[ll_temp2] * str_kirva[ll_temp2].factor);
                            // Clearing weight and link as each node is left keeps both arrays at
                            // zero for the next animal.
                            ad_iav[ll_temp2] = 0;
                            ll_index_av = ll_temp2;
                            ll_temp2 = al_next[ll_temp2];
                            al_next[ll_index_av] = 0;
                        }
                    }

                }
            }

            catch
            {
                return false;
            }

            return true;
        }


        public long CalcMatrix_all()
        {
            // An empty pedigree fails the range check and also gives 0.
            if (!CalcMatrix(1, MatrixCount)) return 0;
            return MatrixCount;
        }

        /// <summary>
        /// Calculates F for a mating without adding it to the pedigree: the spare slot is filled
        /// and then overwritten on the next call. A parent of 0 means unknown and gives 0; a
        /// calculation that fails, as for a parent past the loaded animals, gives 0 too.
        /// </summary>
        public double CalcKirva(int al_index_av, int al_index_em)
        {
            long l;

            l = MatrixCount + 1;

            // str_kirva is only allocated by LoadMatrixFile, so a file must be loaded before this
            // call.
            str_kirva[l].index = l;
            str_kirva[l].input_index_em = al_index_em;
            str_kirva[l].input_index_av = al_index_av;

            // CalcMatrix reorders the two parents in the spare slot and writes its factor and F
            // from the parents' stored values.
            if (!CalcMatrix(l, l)) return 0;

            return Convert.ToDouble(str_kirva[l].output_inb);

        }

    }

}
