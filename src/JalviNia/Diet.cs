/*
 * Solves a diet linear program: it picks food amounts that minimize total price while nutrient
 * rows, per-food limits and ratio rows hold, then reports duals and sensitivity ranges. Main_diet
 * stores the caller's arrays in instance fields and runs f_ini_var, f_matrlp and f_lprogr in that
 * order. f_matrlp appends bound and ratio rows to the coefficient matrix. f_lprogr builds a big-M
 * tableau with negated prices, solves it with f_linpro (a maximizing simplex), extracts amounts
 * and shadow prices, calls f_ranglp for ranges, and re-solves through f_linpro and f_thresh for
 * each basic food. All arrays are 1-based, column 0 of the matrices holds right-hand sides, and
 * these methods pass results to each other only through shared fields.
 */
using System;
using System.Runtime.InteropServices;


namespace JalviNia
{

	/// <summary>
	/// AutoDual makes COM generate a dual interface for the public members, and ProgId registers
	/// the class under that name, so COM clients can create it and call Main_diet.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	[ProgId("JalviNia.Diet")]
	[ComVisible(true)]
	public class Diet
	{
	
		/// <summary>
		/// Main_diet copies this many food entries and row entries into the sensitivity outputs, so
		/// the caller's price array and both sensitivity arrays need at least 201 entries in their
		/// first dimension.
		/// </summary>
		public const int ii_con_MAACT = 200;

		public const int ii_con_MANUT = 100;

		public const int ii_con_MARAT = 60;

		public const int ii_con_MACON = 660;

		public const int ii_con_MATOT = 1520;

		public const int ii_con_MAMAT = 860;

		/// <summary>
		/// Pivot cap for one f_linpro call; reaching it ends the call with status 3.
		/// </summary>
		public const int ii_con_MXiT = 3040;

		/// <summary>
		/// Means "no limit": an input bound equal to it adds no row, and range outputs use it or
		/// its negative where no finite limit exists.
		/// </summary>
		public const double ii_con_max_number = 99999.0;

		/// <summary>
		/// f_ini_var fills entries 1 to 15 with 10^(i-1), so entry 15 is 1e14 and serves as
		/// infinity in the solver. id_constant_power_small holds 10^-i and supplies the tolerances
		/// 1e-5, 1e-7, 1e-12 and 1e-15.
		/// </summary>
		public double[] id_constant_power_big = new double[16];

		// double arrays  

		//********** diet_so arrays ************ 
		//in
		public double[] id_constant_power_small = new double[16];

		/// <summary>
		/// Upper limit per food, indexed from 1; 99999 means none. Main_diet replaces this array
		/// with the caller's.
		/// </summary>
		public double[] id_in_gvulup = new double[101];

		public double[] ad_in_gvulup = new double[101];

		/// <summary>
		/// Lower limit per food; 0 means none, and any other value adds a row.
		/// </summary>
		public double[] id_in_gvulDown = new double[101];

		public double[] ad_in_gvuldown = new double[101];

		/// <summary>
		/// Upper limit per nutrient row; 99999 means none.
		/// </summary>
		public double[] id_in_tchula_gvulup = new double[51];

		public double[] ad_in_tchula_gvulup = new double[51];

		/// <summary>
		/// Lower limit per nutrient row, used as that row's right-hand side. A 0 is replaced by
		/// 1e-12 so the upper-limit factor in f_matrlp can divide by it.
		/// </summary>
		public double[] id_in_tchula_gvuldown = new double[51];

		public double[] ad_in_tchula_gvuldown = new double[51];

		public double[] ad_in_yachasim = new double[61];

		/// <summary>
		/// Factor r of each ratio row, applied to the row named by ii_in_mechane.
		/// </summary>
		public double[] id_in_yachasim = new double[61];

		public double[] ad_in_mechir_mazon = new double[401];

		public double[,] ad_kamut = new double[361, 101];

		/// <summary>
		/// Constraint matrix with one row per constraint, column 0 the right-hand side and columns
		/// 1 to the food count the coefficients. The first rows come from the caller, and f_matrlp
		/// appends bound and ratio rows after them.
		/// </summary>
		public double[,] id_kamut = new double[361, 101];

		public double[,] ad_ret_kamut = new double[401, 3];

		/// <summary>
		/// Per food: column 1 holds the optimal amount (0 when nonbasic), and column 2 holds the
		/// reduced cost in price terms, zeroed when above 1e6.
		/// </summary>
		public double[,] id_ret_kamut = new double[401, 3];

		public double[,] ad_ret_dual_val_con = new double[401, 4];

		/// <summary>
		/// Per original row: column 1 holds the sign-normalized left-hand value, column 2 the
		/// shadow price, and column 3 the signed surplus or slack.
		/// </summary>
		public double[,] id_ret_dual_val_con = new double[401, 4];

		/// <summary>
		/// Tableau built by f_lprogr and pivoted in place by f_linpro. Rows are grouped by
		/// constraint kind rather than by original order, and ii_ind_con maps them back.
		/// </summary>
		public double[,] id_kamut_new = new double[1321, 3041];

		public double[,] ad_ret_sens_lw = new double[201, 4];

		public double[,] ad_ret_sens_up = new double[201, 4];

		/// <summary>
		/// Slots 1 to 10 receive the original numbers of rows left with a positive artificial.
		/// </summary>
		public int[] ii_ret_errors = new int[11];

		public long[] ai_ret_errors = new long[11];

		// double arrays  
		public double[] id_mechir_mazon = new double[401];

		/// <summary>
		/// Reduced cost of each column after the last f_linpro call, with basic columns set to 0;
		/// f_thresh, f_ranglp and f_lprogr read it afterwards.
		/// </summary>
		public double[] id_zel = new double[401];

		/// <summary>
		/// Rows 1 and 2 hold each food's lower and upper price limit from f_ranglp; row 3 is
		/// written by f_thresh.
		/// </summary>
		public double[,] id_bound_price = new double[4, 401];

		/// <summary>
		/// Rows 1 and 2 hold the lowest and highest amount of each food, from f_ranglp.
		/// </summary>
		public double[,] id_bou_var = new double[3, 401];

		/// <summary>
		/// Rows 1 and 2 hold the right-hand-side range of each original row, indexed through
		/// ii_ind_con.
		/// </summary>
		public double[,] id_bou_con = new double[3, 3041];

		// int arrays  
		public int[] ii_index = new int[401];

		/// <summary>
		/// Row direction: +1 for lower-limit rows, -1 for upper-limit rows. f_lprogr multiplies it
		/// by the sign of the right-hand side, and a positive product gives surplus plus
		/// artificial, a negative one a slack, and zero an artificial only.
		/// </summary>
		public int[] ii_contyp = new int[401];

		/// <summary>
		/// Maps each tableau row to the id_kamut row it was copied from.
		/// </summary>
		public int[] ii_ind_con = new int[401];

		//**********  diet_so arrays *********** 
				
		public int[] ii_in_mone = new int[61];

		public int[] ai_in_mone = new int[61];

		/// <summary>
		/// Row numbers in id_kamut for ratio row n. The row named by ii_in_mone is taken once, and
		/// the row named here is scaled by id_in_yachasim[n] and subtracted.
		/// </summary>
		public int[] ii_in_mechane = new int[61];

		public int[] ai_in_mechane = new int[61];

		public int[] ai_in_yachasim_updown = new int[61];

		/// <summary>
		/// Multiplies the whole ratio row; because the row is kept at zero or above, a negative
		/// value turns it into an at-most row.
		/// </summary>
		public int[] ii_yachasim_upDown = new int[61];

		//******************** diet_so variables *****************   
		
		public int ii_in_no_tchulot;
		
		public int ai_in_no_tchulot;
		
		/// <summary>
		/// Food count, which is also the number of structural columns in both matrices.
		/// </summary>
		public int ii_in_no_mezonot;
		
		public int ai_in_no_mezonot;
		
		/// <summary>
		/// Number of ratio rows, which f_matrlp appends last.
		/// </summary>
		public int ii_in_no_yechasim;
		
		public int ai_in_no_yechasim;
		/// <summary>
		/// Total rows after f_matrlp: nutrient rows, upper-limit copies, food upper rows, food
		/// lower rows and ratio rows.
		/// </summary>
		public int ii_amt_rows;
		
		public double ad_ret_cost;
		
		/// <summary>
		/// Minimized total price plus the constant in id_mechir_mazon[0].
		/// </summary>
		public double id_ret_cost;
		
		/// <summary>
		/// Status: 0 before solving, 1 optimal, 2 unbounded, 3 pivot cap. f_lprogr overrides the
		/// solver's code with 4 when a positive artificial stays basic.
		/// </summary>
		public int ii_ret_degel;
		
		public long ai_ret_degel;
		
		/// <summary>
		/// Food count plus the number of surplus columns. Columns after it form the starting
		/// identity basis.
		/// </summary>
		public int ii_no_mezonot_gvuldown;
		
		/// <summary>
		/// Tableau column count, not counting column 0.
		/// </summary>
		public int ii_no_culmn;

		//**********************diet_so methods ***********************

		private void f_ini_var()
		{
			// For example, small[12] is 1e-12 and big[14] is 1e13.
			id_constant_power_small[1] = 0.1;
			id_constant_power_big[1] = 1.0;
			for (int i = 2; i <= 15; i++)
			{
				id_constant_power_small[i] = id_constant_power_small[i - 1] / 10.0;
				id_constant_power_big[i] = id_constant_power_big[i - 1] * 10.0;
			}
			// The tableau and the error rows are filled only in part by each call.
			Array.Clear(id_kamut_new);
			Array.Clear(ii_ret_errors);
		}//fin f_ini_var

		//*****************f_linpro***********************
		public void f_linpro(int istrt, double[] ad_cje)
		{
			// Primal simplex that maximizes ad_cje times x, with ii_index as the basis and column
			// 0 as the basic values. An istrt of 0 starts from the identity columns after
			// ii_no_mezonot_gvuldown; any other value continues from the current tableau. It ends
			// with ii_ret_degel at 1, 2 or 3 and leaves reduced costs in id_zel.
			int i2, j, l, j1, l1;
			int jj, id_mone = 0;
			double ad_coji, a8, id_shinuy, id_mechnuy;
			double[] id_cl = new double[401];
			l = 0;
			while (l != ii_con_MXiT)
			{
				// The columns after ii_no_mezonot_gvuldown are one +1 column per tableau row in
				// row order, so the k-th of them starts basic in row k.
				if (istrt == 0 )//חישוב ראשוני
				{
					istrt = 1;
					l1 = 0;
					for (int i = ii_no_mezonot_gvuldown + 1; i <= ii_no_culmn; i++)
					{
						l1 = l1 + 1;
						ii_index[l1] = i;
					}
				}
				//חישוב מדדים
				for (int j4 = 1; j4 <= ii_no_culmn; j4++)
				{
					// id_cl[j4] is the smallest rhs/entry over rows with an entry above 1e-15 and
					// a ratio of at least 1e-15, that is, how far the column could enter. If no
					// row qualifies it stays near 1e14 and is reset to 1.
					id_cl[j4] = id_constant_power_big[15];
					for (j = 1; j <= ii_amt_rows; j++)
					{
						id_shinuy = id_kamut_new[j, j4];
						if (id_shinuy > id_constant_power_small[15])
						{
							id_mechnuy = id_kamut_new[j, 0] / id_shinuy;
							if ((id_mechnuy < id_cl[j4]) 
								&& (id_mechnuy >= id_constant_power_small[15])) id_cl[j4] = id_mechnuy;
						}//end if(id_shinuy...)
					}//end for
					if (id_cl[j4] > 0.1 * id_constant_power_big[15]) id_cl[j4] = 1.0;
				}//end for (int j4...)     

				ad_coji = -id_constant_power_big[15];
				for (i2 = 1; i2 <= ii_no_culmn; i2++)
				{
					jj = 0;
					// jj flags that column i2 is basic, and basic columns are skipped.
					for (j1 = 1; (j1 <= ii_amt_rows) && (jj == 0); j1++)
					if (i2 == ii_index[j1]) jj = 1;
					if (jj == 1) continue;
					a8 = 0.0;
					for (j1 = 1; j1 <= ii_amt_rows; j1++)
						a8 = a8 + id_kamut_new[j1, i2] * ad_cje[ii_index[j1]];
					// Reduced cost is the column's cost minus the basic costs weighted by the
					// column's tableau entries.
					id_zel[i2] = ad_cje[i2] - a8;
					// The entering column is the one with the largest reduced cost times step, an
					// estimate of the gain. For example, reduced costs 3 and 2 with steps 1 and 4
					// score 3 and 8, so the second enters.
					if ((id_zel[i2] * id_cl[i2]) <= ad_coji) continue;
					ad_coji = id_zel[i2] * id_cl[i2];
					id_mone = i2;
				}
				// The loop above skips basic columns, so their id_zel entries would keep values
				// from earlier pivots without this reset.
				for (i2 = 1; i2 <= ii_amt_rows; i2++) id_zel[ii_index[i2]] = 0.0;
				// No column raises the objective by more than 1e-15, so the current basis is
				// optimal.
				if (ad_coji <= id_constant_power_small[15])
				{
					ii_ret_degel = 1;
					return;
				}//end if (ad_coji...)
				j1 = 0;
				ad_coji = id_constant_power_big[15];
				// Minimum-ratio test on the entering column picks the leaving row; on a tie the
				// first row wins.
				for (i2 = 1; i2 <= ii_amt_rows; i2++)
				{
					id_shinuy = id_kamut_new[i2, id_mone];
					if (id_shinuy > id_constant_power_small[15])
					{
						id_mechnuy = id_kamut_new[i2, 0] / id_shinuy;
						if (id_mechnuy < ad_coji)
						{
							j1 = i2;
							ad_coji = id_mechnuy;
						}//end if (id_mechnuy...)
					}//end if (id_shinuy...)
				}//end (for int j1...)
				// The entering column has no positive entry, so it can grow without limit.
				if (j1 == 0)
				{
					ii_ret_degel = 2;
					return;
				}//end if (j1==...)
				// The entering column replaces the leaving row's basic column. The pivot row is
				// divided by the pivot entry and the column is eliminated from the other rows,
				// column 0 included, so the basic values stay current.
				ii_index[j1] = id_mone;
				id_shinuy = 1 / id_kamut_new[j1, id_mone];
				for (int k = 0; k <= ii_no_culmn; k++)
				{
					id_kamut_new[j1, k] = id_shinuy * id_kamut_new[j1, k];
				}//end for k
				for (i2 = 1; i2 <= ii_amt_rows; i2++)
					if (i2 != j1)
					{
						id_shinuy = -id_kamut_new[i2, id_mone];
						for (int k = 0; k <= ii_no_culmn; k++)
							id_kamut_new[i2, k] = id_kamut_new[i2, k] +
							id_shinuy * id_kamut_new[j1, k];
					}//end if.... 
				l = l + 1;
			}//end while (l...)
			// ii_con_MXiT pivots ran without reaching optimality.
			ii_ret_degel = 3;
			return;
		}//end f_linpro

		//***********************f_thresh**********************
		public void f_thresh(int ai_no_tchlot, double[] cje, double minmax)
		{
			// For each food, writes one price limit into id_bound_price[3, j] from the current
			// tableau and id_zel, using cje as the costs and minmax as their sign. A nonbasic food
			// gets its cost less its reduced cost. A basic food gets the ratio scan used in
			// f_ranglp with a 1e-7 tolerance, keeping only the limit from positive entries.
			int i, j, j2;
			double a9, a10;
			double[,] a11 = new double[401, 3];
			for (j = 1; j <= ii_in_no_mezonot; j++)
			{
				j2 = 0;
				for (i = 1; i <= ii_amt_rows; i++)
					if (ii_index[i] == j) j2 = 1;
				// j2 stays 0 when food j is not basic.
				if (j2 == 0)
				{
					if (minmax > 0.0)
						id_bound_price[3, j] = cje[j] - id_zel[j];
					else
						id_bound_price[3, j] = -cje[j] - (-id_zel[j]);
				}
				else
				{
					a11[j, 1] = id_constant_power_big[15];
					a11[j, 2] = -id_constant_power_big[15];
					for (int l2 = 1; l2 <= ii_no_mezonot_gvuldown; l2++)
					{
						for (i = 1; i <= ii_amt_rows; i++)
						if ((System.Math.Abs(id_zel[l2]) >= id_constant_power_small[7]) 
							&& (System.Math.Abs(id_kamut_new[i, l2]) >= id_constant_power_small[7]) 
							&& (ii_index[i] == j))
						{
							a9 = id_zel[l2] / id_kamut_new[i, l2];
							if ((id_kamut_new[i, l2] < 0.0) && (a9 < a11[j, 1])) a11[j, 1] = a9;
							if ((id_kamut_new[i, l2] > 0.0) && (a9 > a11[j, 2])) a11[j, 2] = a9;
						}//end if
					}//end for (for int l2...)
					// The range starts at the first slack column. When ai_no_tchlot is the count
					// of artificial-only rows, it ends at the last slack column, so artificial
					// columns are never scanned.
					for (int i2 = ii_in_no_mezonot +
					2 * (ii_no_mezonot_gvuldown - ii_in_no_mezonot) + 1;
						i2 <= ii_no_mezonot_gvuldown + ii_amt_rows - ai_no_tchlot; i2++)
					{
						for (i = 1; i <= ii_amt_rows; i++)
						if ((System.Math.Abs(id_zel[i2]) >= id_constant_power_small[7]) &&
							(System.Math.Abs(id_kamut_new[i, i2]) >= id_constant_power_small[7]) && (ii_index[i] == j))
						{
							a9 = id_zel[i2] / id_kamut_new[i, i2];
							if ((id_kamut_new[i, i2] < 0.0) && (a9 < a11[j, 1])) a11[j, 1] = a9;
							if ((id_kamut_new[i, i2] > 0.0) && (a9 > a11[j, 2])) a11[j, 2] = a9;
						}//end if
					}//end for (int i2...)
					// A ±1e14 left in place means no entry qualified, and it becomes ±99999. A
					// limit equal to that value drops the cost term, so the output stays ±99999.
					if (System.Math.Abs(a11[j, 1] - id_constant_power_big[15]) < id_constant_power_small[7]) 
						a11[j, 1] = ii_con_max_number;
					if (System.Math.Abs(a11[j, 2] + id_constant_power_big[15]) < id_constant_power_small[7]) 
						a11[j, 2] = -ii_con_max_number;
					a9 = 0.0;
					if (System.Math.Abs(a11[j, 1] - ii_con_max_number) > id_constant_power_small[5])  
						a9 = cje[j];
					a10 = 0.0;
					if (System.Math.Abs(a11[j, 2] + ii_con_max_number) > id_constant_power_small[5])
						a10 = cje[j];                                                                                   
					if (minmax > 0.0)  
						id_bound_price[3, j] = a10 + a11[j, 2];
					else
						id_bound_price[3, j] = -a10 - a11[j, 2];
				}//end else 
			}//end for int j...
			return;
		}//end f_thresh

		//************************f_ranglp***********************
		public void f_ranglp(int ai_no_tchlot_no_gvol, double[] ad_cje_new, double[] rhs, double minmax)
		{
			// Ranges on the optimal tableau left by f_linpro. ai_no_tchlot_no_gvol must be the
			// count of artificial-only rows so the scans cover only food, surplus and slack
			// columns. rhs holds the right-hand sides from before pivoting, and minmax is the cost
			// sign used by f_lprogr.
			int i2, j, i, j2, i1;
			double a13, a11, a10, a18;
			double[,] a20 = new double[1721, 3];
			for (j = 1; j <= ii_in_no_mezonot; j++)
			{
				// A nonzero reduced cost means food j is nonbasic. It stays out while its price is
				// above price plus reduced cost, with no upper limit; for example, price 5 and
				// reduced cost -2 give 3 to 99999.
				if (System.Math.Abs(id_zel[j]) > id_constant_power_small[12])
				{
					if (minmax > 0.0)
					{
						id_bound_price[1, j] = -ii_con_max_number;
						id_bound_price[2, j] = ad_cje_new[j] - id_zel[j];
					}
					else
					{
						id_bound_price[1, j] = -ad_cje_new[j] - (-id_zel[j]);
						id_bound_price[2, j] = ii_con_max_number;
					}//end else  
				} //end if     
				else
				{
					// Basic food: for each nonbasic column with a nonzero entry in this food's
					// row, zel divided by the entry is the cost change at which that column would
					// price in. The smallest ratio over negative entries and the largest over
					// positive entries bound the change.
					a20[j, 1] = id_constant_power_big[15];
					a20[j, 2] = -id_constant_power_big[15];
					for (i2 = 1; i2 <= ii_no_mezonot_gvuldown; i2++)
					{
						for (i = 1; i <= ii_amt_rows; i++)
						if ((System.Math.Abs(id_zel[i2]) >= id_constant_power_small[12]) && 
							(System.Math.Abs(id_kamut_new[i, i2]) >= id_constant_power_small[12]) &&
							(ii_index[i] == j))
						{
							if ((id_kamut_new[i, i2] < 0.0) && 
								(id_zel[i2] / id_kamut_new[i, i2] < a20[j, 1])) 
								a20[j, 1] = id_zel[i2] / id_kamut_new[i, i2];
							if ((id_kamut_new[i, i2] > 0.0) && 
								(id_zel[i2] / id_kamut_new[i, i2] > a20[j, 2])) 
								a20[j, 2] = id_zel[i2] / id_kamut_new[i, i2];
						}//end if (if((Math.abs...)
					}//end for for (int i2...)
					i2 = ii_in_no_mezonot + 2 * (ii_no_mezonot_gvuldown - 
						ii_in_no_mezonot) + 1;
					for (; i2 <= ii_no_mezonot_gvuldown + ii_amt_rows - ai_no_tchlot_no_gvol; i2++)
					{
						for (i = 1; i <= ii_amt_rows; i++)
						if ((System.Math.Abs(id_zel[i2]) >= id_constant_power_small[12]) 
							&&	(System.Math.Abs(id_kamut_new[i, i2]) >= id_constant_power_small[12]) 
							&& (ii_index[i] == j))
						{
							if ((id_kamut_new[i, i2] < 0.0) && 
								(id_zel[i2] / id_kamut_new[i, i2] < a20[j, 1]))    
								a20[j, 1] = id_zel[i2] / id_kamut_new[i, i2];
							if ((id_kamut_new[i, i2] > 0.0) 
								&& (id_zel[i2] / id_kamut_new[i, i2] > a20[j, 2]))  
								a20[j, 2] = id_zel[i2] / id_kamut_new[i, i2];
						}//end if (if((Math.abs...)
					}//end for (int i2...)
					if (System.Math.Abs(a20[j, 1] - id_constant_power_big[15]) < 
						id_constant_power_small[5]) a20[j, 1] = ii_con_max_number;
					if (System.Math.Abs(a20[j, 2] + id_constant_power_big[15]) < 
						id_constant_power_small[5]) a20[j, 2] = -ii_con_max_number;
					a10 = 0.0;
					if (System.Math.Abs(a20[j, 1] - ii_con_max_number) > 
						id_constant_power_small[5]) a10 = ad_cje_new[j];
					a11 = 0.0;
					if (System.Math.Abs(a20[j, 2] + ii_con_max_number) > 
						id_constant_power_small[5]) a11 = ad_cje_new[j];
					// With minmax -1 the cost is minus the price, so the range is price minus each
					// ratio. For example, price 4 with ratios 1.5 and -2 gives 2.5 to 6.
					if (minmax > 0.0)
					{
						id_bound_price[1, j] = a11 + a20[j, 2];
						id_bound_price[2, j] = a10 + a20[j, 1];
					}
					else
					{
						id_bound_price[2, j] = -a11 - a20[j, 2];
						id_bound_price[1, j] = -a10 - a20[j, 1];
					}//end else    
				}//end else
			}//end for int j...
			// Column i2 plus ii_no_mezonot_gvuldown started as unit column i2, so its entries give
			// how each basic value moves per unit change of row i2's rhs. a13 is the change that
			// drives row j to zero: negative entries limit increases and positive entries limit
			// decreases.
			for (i2 = 1; i2 <= ii_amt_rows; i2++)
			{
				a20[i2, 1] = id_constant_power_big[15];
				a20[i2, 2] = -id_constant_power_big[15];
				i = i2 + ii_no_mezonot_gvuldown;
				for (j = 1; j <= ii_amt_rows; j++)
				{
					if (System.Math.Abs(id_kamut_new[j, i]) >= id_constant_power_small[12])
					{
						a13 = -id_kamut_new[j, 0] / id_kamut_new[j, i];
						if ((id_kamut_new[j, i] < 0.0) && (a13 <= a20[i2, 1]))
							a20[i2, 1] = a13;
						if ((id_kamut_new[j, i] > 0.0) && (a13 >= a20[i2, 2]))
							a20[i2, 2] = a13;
					}//end if
				}//end for (int j...)
				a10 = rhs[i2];  
				// An unlimited increase becomes 99999, and an unlimited decrease becomes minus the
				// rhs, so the lower end is 0. For example, rhs 10 with limits -4 and +6 gives 6 to
				// 16, and with no positive entry it gives 0 to 16.
				if (a20[i2, 1] > id_constant_power_big[14]) a20[i2, 1] = ii_con_max_number;
				if (a20[i2, 2] < -id_constant_power_big[14]) a20[i2, 2] = (-a10);
				a11 = 0.0;
				// The exact comparison works because 99999 was just assigned; an unlimited
				// increase leaves the upper end at exactly 99999.
				if (a20[i2, 1] != ii_con_max_number) a11 = a10;
				id_bou_con[1, ii_ind_con[i2]] = a10 + a20[i2, 2];
				id_bou_con[2, ii_ind_con[i2]] = a11 + a20[i2, 1];
			}//end for (int i2...)
			// Value ranging per food. A nonbasic food ranges from 0 to its largest entering
			// amount. For a basic food, each surplus and slack column is entered by its own
			// min-ratio step, and the food's resulting values give the range, with the upper end
			// at least the current value.
			for (i1 = 1; i1 <= ii_in_no_mezonot; i1++)
			{
				i = 0;
				a18 = 0.0;
				for (j = 1; j <= ii_amt_rows; j++) 
					if (ii_index[j] == i1) i = j;
				if (i == 0)
				{
					a18 = 0.0;
					id_bou_var[1, i1] = 0.0;
					id_bou_var[2, i1] = id_constant_power_big[15];
					for (j = 1; j <= ii_amt_rows; j++)
					{
						// The added 1e-15 keeps the divisor off exact zero; the quotient is used
						// only when the entry is positive.
						a13 = id_kamut_new[j, 0] / 
							(id_kamut_new[j, i1] + id_constant_power_small[15]);
						if ((id_kamut_new[j, i1] > 0.0) && 
							(a13 <= id_bou_var[2, i1])) id_bou_var[2, i1] = a13;
					}//end for (int j...)
				}//end if 
				else
				{
					a18 = id_kamut_new[i, 0];
					a20[i1, 1] = -id_constant_power_big[15];
					a20[i1, 2] = id_constant_power_big[15];
					// j2 runs over the surplus columns, ii_in_no_mezonot + 1 through
					// ii_no_mezonot_gvuldown.
					for (j2 = 1; j2 <= ii_no_mezonot_gvuldown - ii_in_no_mezonot; j2++)
					{
						double id_step = id_constant_power_big[15];
						for (j = 1; j <= ii_amt_rows; j++)
						{
							a13 = id_kamut_new[j, 0] / (id_kamut_new[j, 
								ii_in_no_mezonot + j2] + id_constant_power_small[15]);
							if ((id_kamut_new[j, ii_in_no_mezonot + 
								j2] > 0.0) && (a13 <= id_step)) id_step = a13;
						}//end for (int j...)
						a10 = id_kamut_new[i, 0] - id_step * 
							id_kamut_new[i, ii_in_no_mezonot + j2];
						if (a10 < a20[i1, 2]) a20[i1, 2] = a10;
						if (a10 > a20[i1, 1]) a20[i1, 1] = a10;
					}//end for (int j2...)
					// This second pass covers the slack columns, ending at the last one when the
					// argument is the artificial-only row count.
					j2 = 2 * (ii_no_mezonot_gvuldown - ii_in_no_mezonot) + 1;
					for (; j2 <= ii_no_mezonot_gvuldown + ii_amt_rows - 
						ai_no_tchlot_no_gvol - ii_in_no_mezonot; j2++)
					{
						double id_step = id_constant_power_big[15];
						for (j = 1; j <= ii_amt_rows; j++)
						{
							a13 = id_kamut_new[j, 0] / (id_kamut_new[j, 
								ii_in_no_mezonot + j2] + id_constant_power_small[15]);
							if ((id_kamut_new[j, ii_in_no_mezonot + 
								j2] > 0.0) && (a13 <= id_step)) id_step = a13;
						}//end for (int j...)
						a10 = id_kamut_new[i, 0] - id_step * 
							id_kamut_new[i, ii_in_no_mezonot + j2];
						if (a10 < a20[i1, 2]) a20[i1, 2] = a10;
						if (a10 > a20[i1, 1]) a20[i1, 1] = a10; 
					}//end for (int j2...)
					if (a20[i1, 1] < a18) a20[i1, 1] = a18;
					id_bou_var[1, i1] = a20[i1, 2];
					id_bou_var[2, i1] = a20[i1, 1];
				}//end else
			}//end for int i1 
			return;
		}//end f_ranglp


		//***********************  f_lprogr *******************************
		public void f_lprogr()
		{
			// Builds the big-M tableau from id_kamut, solves it, extracts results and computes
			// ranges. Rows are sign-normalized and grouped: surplus-and-artificial rows first,
			// then slack rows, then artificial-only rows. The columns run: foods, one surplus per
			// first-group row, one artificial per first-group row, one slack per second-group row,
			// then one artificial per third-group row.
			int i, j, j1, l, jj, j2, jinf, i2;
			int mm = 10000;
			int n;
			int[] ii_ind_rhs = new int[401];
			int[] ii_kp_deg_ind_rhs = new int[401];
			int[] ii_ind_deg = new int[401];
			double mult = 100000000.0;
			// ********neg maximization*******
			double sum1, a15, ktovet;
			double[] ad_cje = new double[401];
			double[] id_cje_sens = new double[401];
			double[] rhs = new double[401];
			jinf = 0;
			j2 = 0;
			j = 0;
			// Prices are multiplied by -1 so that f_linpro's maximization minimizes total price.
			ktovet = -1.0;
			sum1 = -id_constant_power_big[15];
			for (i = 1; i <= ii_in_no_mezonot; i++)
				if (System.Math.Abs(id_mechir_mazon[i]) > sum1) 
					sum1 = System.Math.Abs(id_mechir_mazon[i]);
			// Artificial columns cost -1e8 times the largest absolute price; for example, prices
			// up to 3 give -3e8, so any artificial left positive dominates the objective.
			a15 = -(mult * sum1);
			for (i = 1; i <= ii_amt_rows; i++)
			{
				ii_ind_rhs[i] = 1;
				// A negative rhs gives -1. The row is multiplied by it so the starting basic
				// values are nonnegative, and the product with ii_contyp flips the row's direction
				// to match.
				if (id_kamut[i, 0] < 0.0) ii_ind_rhs[i] = -1;
				j1 = ii_contyp[i] * ii_ind_rhs[i];
				if (j1 > 0) jinf = jinf + 1;
				if (j1 < 0) j2 = j2 + 1;
				// j counts the artificial-only rows and keeps that value until it is passed to
				// f_ranglp and f_thresh.
				if (j1 == 0) j = j + 1;
			}//end for (int i...)
			// For example, 5 foods, 3 first-group rows, 2 slack rows and no artificial-only rows
			// give 5 + 6 + 2 + 0 = 13 columns.
			ii_no_culmn = ii_in_no_mezonot + 2 * jinf + j2 + j;
			jj = 0;
			// The write positions for the second and third groups start after the rows the earlier
			// groups take.
			int jjj = jinf;
			int jjjj = jinf + j2;
			// ************** identity *******
			for (i = 1; i <= ii_amt_rows; i++)
			{
				j1 = ii_contyp[i] * ii_ind_rhs[i];
				if (j1 > 0)
				{
					jj = jj + 1;
					for (int k = 0; k <= ii_in_no_mezonot; k++)
						id_kamut_new[jj, k] = id_kamut[i, k] * ii_ind_rhs[i];
					ii_ind_con[jj] = i;
				}//end if (j1 > 0) 
				if (j1 < 0)
				{
					jjj = jjj + 1;
					for (int k = 0; k <= ii_in_no_mezonot; k++)
						id_kamut_new[jjj, k] = id_kamut[i, k] * ii_ind_rhs[i];
					ii_ind_con[jjj] = i;
				}//end if (j1 < 0)
				if (j1 == 0)
				{
					jjjj = jjjj + 1;
					for (int k = 0; k <= ii_in_no_mezonot; k++)
						id_kamut_new[jjjj, k] = id_kamut[i, k] * ii_ind_rhs[i];
					ii_ind_con[jjjj] = i;
				}//end if (j1 == 0)
			}//end for (int i...)
			for (i = 1; i <= ii_in_no_mezonot; i++)
				ad_cje[i] = ktovet * id_mechir_mazon[i];
			i = 0;
			// Surplus columns carry -1 in their row and cost 0. i restarts for the artificials so
			// each one pairs with its surplus's row, then keeps counting through the slack and
			// artificial-only rows.
			for (i2 = ii_in_no_mezonot + 1; i2 <= ii_in_no_mezonot + jinf; i2++)
			{
				i = i + 1;
				ad_cje[i2] = 0.0;
				id_kamut_new[i, i2] = -1.0;
			}//end for  (int i2...)
			i = 0;
			for (i2 = ii_in_no_mezonot + jinf + 1; i2 <= ii_in_no_mezonot + 2 * jinf; i2++)
			{
				i = i + 1;
				ad_cje[i2] = a15;
				id_kamut_new[i, i2] = 1.0;
			}//end for (int i2...)
			for (i2 = ii_in_no_mezonot + 2 * jinf + 1; 
				i2 <= ii_in_no_mezonot + 2 * jinf + j2; i2++)
			{
				i = i + 1;
				ad_cje[i2] = 0.0;
				id_kamut_new[i, i2] = 1.0;
			}//end for (int i2...)
			for (i2 = ii_in_no_mezonot + 2 * jinf + j2 + 1; i2 <= ii_no_culmn; i2++)
			{
				i = i + 1;
				ad_cje[i2] = a15;
				id_kamut_new[i, i2] = 1.0;
			}//end for (int i2...)
			// Saves the starting right-hand sides for f_ranglp, since pivoting overwrites column
			// 0.
			for (i = 1; i <= ii_amt_rows; i++) rhs[i] = id_kamut_new[i, 0];
			ii_no_mezonot_gvuldown = ii_in_no_mezonot + jinf;
			ii_ret_degel = 0;
			l = 0;
			// An l of 0 makes f_linpro set up the identity basis; later calls pass 1 to continue
			// from the current tableau.
			f_linpro(l, ad_cje);
			l = 1;
			id_ret_cost = 0.0;
			// Only basic food columns are summed, since nonbasic amounts are zero. Multiplying by
			// -1 restores the price sign, and id_mechir_mazon[0] adds a constant.
			for (i = 1; i <= ii_amt_rows; i++)
			if (ii_index[i] <= ii_in_no_mezonot) 
				id_ret_cost = id_ret_cost + 
				id_kamut_new[i, 0] * ad_cje[ii_index[i]];
			id_ret_cost = id_ret_cost * ktovet;
			id_ret_cost = id_ret_cost + id_mechir_mazon[0];
			//**********  ערכים קטיטינאליים  ***********
			jj = 0;
			// A basic column costing below half the penalty is an artificial, and a value above
			// 0.01 divided by the penalty means its row is unmet. Its column minus
			// ii_no_mezonot_gvuldown is the row's tableau position in both artificial blocks, and
			// ii_ind_con gives the original row.
			for (i = 1; i <= ii_amt_rows; i++)
			if ((ad_cje[ii_index[i]] < 0.5 * a15) && 
				(id_kamut_new[i, 0] > 
				System.Math.Abs(0.01 / ad_cje[ii_index[i]])))
			{
				jj = jj + 1;
				ii_ind_deg[jj] = ii_ind_con[ii_index[i] - ii_no_mezonot_gvuldown];
				if (jj <= 10) ii_ret_errors[jj] = ii_ind_deg[jj];
			}//end if (ad_cje[ii_index[i]]...)
			if (jj > 0) ii_ret_degel = 4;
			//**************************ערכי מימוש בקידום
			//****** אתחול המערכים *******
			for (i = 1; i <= ii_in_no_mezonot; i++)
			{
				id_ret_kamut[i, 1] = 0.0;
				id_ret_kamut[i, 2] = 0.0;
			}//end for (int i...)   
			for (i = 1; i <= ii_amt_rows; i++)
			{
				id_ret_dual_val_con[i, 2] = 0.0;
				id_ret_dual_val_con[i, 3] = 0.0;
			}//end for (int i...)

			// Basic food columns give the amounts. A basic surplus column stores minus its value
			// and a basic slack column stores its value, both at the original row through
			// ii_ind_con. The index offsets skip the blocks before each kind.
			for (i = 1; i <= ii_amt_rows; i++)
			{
				j1 = ii_index[i];
				if (j1 <= ii_in_no_mezonot)
					id_ret_kamut[j1, 1] = id_kamut_new[i, 0];
				if ((j1 > ii_in_no_mezonot) && (j1 <= ii_in_no_mezonot + jinf))
				{
					id_ret_dual_val_con[ii_ind_con[j1 - ii_in_no_mezonot], 3] = -id_kamut_new[i, 0];
				}//end if
				if ((j1 > ii_in_no_mezonot + 2 * jinf) && 
					(j1 <= ii_in_no_mezonot + 2 * jinf + j2))
				{
					id_ret_dual_val_con[ii_ind_con[j1 - ii_in_no_mezonot - jinf], 3] = id_kamut_new[i, 0];
				}//end if
			}//end for (int i...) 
			// The left-hand value is the normalized rhs minus column 3: a surplus s gives b + s,
			// and a slack s gives b - s.
			for (i = 1; i <= ii_amt_rows; i++)
				id_ret_dual_val_con[i, 1] = id_kamut[i, 0] * ii_ind_rhs[i] - id_ret_dual_val_con[i, 3];
			for (j1 = 1; j1 <= ii_in_no_mezonot; j1++)
			{
				id_ret_kamut[j1, 2] = -id_zel[j1] * ktovet;
				if (System.Math.Abs(id_ret_kamut[j1, 2]) > id_constant_power_big[7]) id_ret_kamut[j1, 2] = 0.0;
			}//end for (int j1...)
			// Surplus columns are minus unit vectors and slack columns are plus unit vectors, so
			// their reduced costs are the row's dual with opposite signs. The two sign choices
			// here make both store the same value.
			for (j1 = ii_in_no_mezonot + 1; j1 <= ii_in_no_mezonot + jinf; j1++)
				id_ret_dual_val_con[ii_ind_con[j1 - ii_in_no_mezonot], 2] = -id_zel[j1] * ktovet;
			for (i2 = ii_in_no_mezonot + 2 * jinf + 1; i2 <= ii_in_no_mezonot + 2 * jinf + j2; i2++)
				id_ret_dual_val_con[ii_ind_con[i2 - ii_in_no_mezonot - jinf], 2] = id_zel[i2] * ktovet;
			// For artificial-only rows, the penalty is taken off the reduced cost, and the same
			// index offset as for slacks finds the tableau row.
			for (jjj = ii_in_no_mezonot + 2 * jinf + j2 + 1; jjj <= ii_no_culmn; jjj++)
			{
				id_ret_dual_val_con[ii_ind_con[jjj - ii_in_no_mezonot - jinf], 2] = (id_zel[jjj] - a15) * ktovet;
				if (ad_cje[jjj] < 0.5 * a15) id_ret_dual_val_con[ii_ind_con[jjj - ii_in_no_mezonot - jinf], 2] = 0.0;
			}//end for (int jjj...)
			//*************** קידום **********
			f_ranglp(j, ad_cje, rhs, ktovet);
			for (i = 1; i <= ii_no_culmn; i++) id_cje_sens[i] = ad_cje[i];
			// ii_ind_rhs now holds a copy of the optimal basis, so the loop visits foods basic in
			// the first solution even after re-solves change ii_index.
			for (i = 1; i <= ii_amt_rows; i++) ii_ind_rhs[i] = ii_index[i];   
			for (j1 = 1; j1 <= ii_in_no_mezonot; j1++)
			{
				jj = 0;
				for (i = 1; i <= ii_amt_rows; i++)
				if (ii_ind_rhs[i] == j1) jj = 1;
				if (jj == 1)
				{
					// The food's cost becomes -10000 times the largest price, and f_linpro
					// continues from the current tableau, pushing the food out. f_thresh then
					// records price limits under the new basis.
					id_cje_sens[j1] = -(mm * sum1);
					// A re-solve that ends optimal keeps the earlier status; a 2 or 3 from it
					// replaces that status.
					n = ii_ret_degel;
					ii_ret_degel = 0;
					f_linpro(l, id_cje_sens);
					if (ii_ret_degel == 1) ii_ret_degel = n;
					f_thresh(j, id_cje_sens, ktovet); 
					// Only the cost is restored, not the tableau, so the next re-solve starts from
					// the basis this one left.
					id_cje_sens[j1] = ad_cje[j1];
				}//end   if(jj==1)
			}//end for int j1...
		}//  end f_lprogr

		//********** f_matrlp *********

		public void f_matrlp()
		{
			// Appends rows to id_kamut and sets ii_contyp and ii_amt_rows, in this order: copies
			// of nutrient rows for their upper limits, food upper rows, food lower rows, then
			// ratio rows. The bound rows get their right-hand sides last, as a source row's rhs
			// times a factor in ad_forsi times the row direction.
			double[] ad_forsi = new double[401];
			int n, i;
			int jj3 = 0;
			int jj4 = 0;
			int jj1 = 0; 
			int[] ii_ind_rhs = new int[401];
			//ערכי חלון של החלטות

			n = ii_in_no_tchulot;
			for (int j = 1; j <= ii_in_no_tchulot; j++)
			{
				// A zero lower limit becomes 1e-12 so the upper-limit factor below stays finite.
				if (id_in_tchula_gvuldown[j] == 0.0) 
					id_kamut[j, 0] = id_constant_power_small[12];
				else id_kamut[j, 0] = id_in_tchula_gvuldown[j];
				// An upper limit copies the row with direction -1 and factor -upper/lower, so the
				// final rhs is upper. For example, lower 10 and upper 30 give factor -3 and rhs 10
				// * -3 * -1 = 30.
				if (id_in_tchula_gvulup[j] != ii_con_max_number)
				{
					jj3 = jj3 + 1;
					n = n + 1;
					if (id_in_tchula_gvuldown[j] == 0.0) 
						ad_forsi[n] = -id_in_tchula_gvulup[j] / id_constant_power_small[12];
					else
						ad_forsi[n] = -id_in_tchula_gvulup[j] / id_in_tchula_gvuldown[j];
					ii_ind_rhs[n] = j;
					ii_contyp[n] = -1;
					for (i = 1; i <= ii_in_no_mezonot; i++) 
						id_kamut[n, i] = id_kamut[j, i];
				}//end if (id_in_tchula_gvulup[j]...)
			}//end for int j...    
			//ערכי חלון של מזון
			n = ii_in_no_tchulot + jj3;
			for (i = 1; i <= ii_in_no_mezonot; i++)
			{
				if (id_in_gvulup[i] != ii_con_max_number)
				{
					jj4 = jj4 + 1;
					n = n + 1;
					// Food limits are scaled by row 1's coefficient and by row 1's rhs (its lower
					// bound, or 1e-12 for a zero bound). The multiplier from row 1's rhs below
					// cancels that, so the row ends with rhs equal to the bound divided by the row-1
					// coefficient. This needs a nonzero row-1 coefficient for each bounded food.
					ad_forsi[n] = -id_in_gvulup[i] / (id_kamut[1, i] * id_kamut[1, 0]);
					ii_ind_rhs[n] = 1;
					ii_contyp[n] = -1;
					id_kamut[n, i] = 1.0;
				}//end if
			}//end for
			n = ii_in_no_tchulot + jj3 + jj4;
			for (i = 1; i <= ii_in_no_mezonot; i++)
			{
				if (id_in_gvulDown[i] != 0.0)
				{
					jj1 = jj1 + 1;
					n = n + 1;
					// Food lower rows get direction +1 and a unit coefficient; their final rhs is
					// the limit divided by row 1's coefficient for that food.
					ad_forsi[n] = id_in_gvulDown[i] / (id_kamut[1, i] * id_kamut[1, 0]);
					ii_ind_rhs[n] = 1;
					ii_contyp[n] = +1;
					id_kamut[n, i] = 1.0;
				}
			}

			// For example, 4 nutrient rows, 2 upper copies, 3 food upper rows, 1 food lower row
			// and 2 ratio rows give 12.
			ii_amt_rows = ii_in_no_tchulot + jj3 + jj4 + jj1 + ii_in_no_yechasim;

			//ערכי חלון של יחסים
			n = 0;
			// Each ratio row is the sign times (row a minus r times row b), with rhs 0 and
			// direction +1, so it must be at least zero. Rows a and b are read as they stand at
			// this point.
			for (int j = ii_in_no_tchulot + jj3 + jj4 + jj1 + 1; j <= ii_amt_rows; j++)
			{
				n = n + 1;
				id_kamut[j, 0] = 0.0;
				ii_contyp[j] = +1;
				for (i = 1; i <= ii_in_no_mezonot; i++)
					id_kamut[j, i] = ii_yachasim_upDown[n] * 
						(id_kamut[ii_in_mone[n], i] - 
						id_in_yachasim[n] * id_kamut[ii_in_mechane[n], i]);
			}//end for (int j...)
			// This has to run after all bound rows exist, since each factor multiplies the rhs of
			// the row named in ii_ind_rhs, which is row 1 or the copied nutrient row.
			for (int j = ii_in_no_tchulot + 1; 
				j <= ii_in_no_tchulot + jj3 + jj4 + jj1; j++)
			{
				id_kamut[j, 0] = id_kamut[ii_ind_rhs[j], 0] * ad_forsi[j] * ii_contyp[j];
			}//end for (int j...)
			// Nutrient rows are lower-limit rows.
			for (int j = 1; j <= ii_in_no_tchulot; j++) ii_contyp[j] = 1;
		}//end f_matrlp

		//********** Main_diet ********** 
		public double Main_diet(int ai_in_no_tchulot, int ai_in_no_mezonot, 
			int ai_in_no_yechasim, double[] ad_in_gvulup, double[] ad_in_gvuldown, 
			double[] ad_in_tchula_gvulup, double[] ad_in_tchula_gvuldown, 
			int[] ai_in_mone, int[] ai_in_mechane, int[] ai_in_yachasim_updown, 
			double[] ad_in_yachasim, double[] ad_in_mechir_mazon, double[,] ad_kamut, 
			ref double[,] ad_ret_kamut, ref double[,] ad_ret_dual_val_con, 
			ref double[,] ad_ret_sens_lw, ref double[,] ad_ret_sens_up, 
			ref double ad_ret_cost, ref long ai_ret_degel, ref int[] ai_ret_errors)
		{
			// gl.diet_so
			ii_in_no_tchulot = ai_in_no_tchulot;
			// Stores the arguments, runs the three steps, copies results out and returns the total
			// cost. Arrays are stored by reference, so rows added by f_matrlp land in the caller's
			// ad_kamut. The kamut, dual and error arrays handed back are this object's own fields,
			// which a later call on it overwrites. The sensitivity arrays are filled in place.
			ii_in_no_mezonot = ai_in_no_mezonot;
			ii_in_no_yechasim = ai_in_no_yechasim;
			id_in_gvulup = ad_in_gvulup;
			id_in_gvulDown = ad_in_gvuldown;
			id_in_tchula_gvulup = ad_in_tchula_gvulup;
			id_in_tchula_gvuldown = ad_in_tchula_gvuldown;
			ii_in_mone = ai_in_mone;
			ii_in_mechane = ai_in_mechane;
			ii_yachasim_upDown = ai_in_yachasim_updown;
			id_in_yachasim = ad_in_yachasim;
			id_mechir_mazon = ad_in_mechir_mazon;
			id_kamut = ad_kamut;
			f_ini_var();
			f_matrlp();
			f_lprogr();
			// Column 1 receives price ranges, column 3 value ranges, and column 2 (in the next
			// loop) right-hand-side ranges.
			for (int i = 1; i <= ii_con_MAACT; i++)
			{
				ad_in_mechir_mazon[i] = id_mechir_mazon[i];
				ad_ret_sens_lw[i, 1] = id_bound_price[1, i];
				ad_ret_sens_up[i, 1] = id_bound_price[2, i];
				ad_ret_sens_lw[i, 3] = id_bou_var[1, i];
				ad_ret_sens_up[i, 3] = id_bou_var[2, i];
			}//end for int i 
			for (int i = 1; i <= ii_con_MAACT; i++)
			{
				ad_ret_sens_lw[i, 2] = id_bou_con[1, i];
				ad_ret_sens_up[i, 2] = id_bou_con[2, i];
			}//end for int i
			// Maps status 1 to 0, 4 to 1, 3 to 4 and 2 to 5; any other value leaves ai_ret_degel
			// as passed.
			if (ii_ret_degel == 1) ai_ret_degel = 0;
			if (ii_ret_degel == 4) ai_ret_degel = 1;
			if (ii_ret_degel == 3) ai_ret_degel = 4;
			if (ii_ret_degel == 2) ai_ret_degel = 5; 			
	 		ad_ret_kamut = id_ret_kamut;                		
	     	ai_ret_errors = ii_ret_errors;
			ad_ret_cost = id_ret_cost;
			ad_ret_dual_val_con = id_ret_dual_val_con;
			ai_ret_errors[0] = 4;
			return id_ret_cost;
		} //end Main_diet


	}//end class Diet
}//end pellalor
