/*
 * Checks JalviNia.Diet's Main_diet on small least-cost rations whose answers can be worked by
 * hand. Ration copies 0-based contents, lower bounds and prices into the 1-based input arrays.
 * Solve passes them to Main_diet with the nutrient, food and ratio counts. AssertSolution reads
 * status, cost and quantities back from the return arrays. Each test changes single entries of a
 * fresh Ration before Solve.
 */
using System;
using JalviNia;
using Xunit;

namespace Tests
{
	// The arrays a calling program hands to Main_diet, sized as the class's own fields.
	sealed class Ration
	{
		public double[] ad_in_gvulup = new double[101], ad_in_gvuldown = new double[101];
		public double[] ad_in_tchula_gvulup = new double[51], ad_in_tchula_gvuldown = new double[51];
		public int[] ai_in_mone = new int[61], ai_in_mechane = new int[61], ai_in_yachasim_updown = new int[61];
		public double[] ad_in_yachasim = new double[61], ad_in_mechir_mazon = new double[401];
		public double[,] ad_kamut = new double[361, 101];
		public double[,] ad_ret_kamut = new double[401, 3], ad_ret_dual_val_con = new double[401, 4];
		public double[,] ad_ret_sens_lw = new double[201, 4], ad_ret_sens_up = new double[201, 4];
		public int[] ai_ret_errors = new int[11];
		public double ad_ret_cost;
		public long ai_ret_degel;
		readonly int tchulot, mezonot;
		public int yechasim;

		// contents[nutrient][food], lower bounds and prices from index 0; no upper bounds or limits.
		public Ration(double[][] contents, double[] gvuldown, double[] mechir)
		{
			tchulot = contents.Length;
			mezonot = mechir.Length;
			// Filling the upper bounds with Diet.ii_con_max_number leaves foods and nutrients
			// unlimited unless a test overrides an entry.
			Array.Fill(ad_in_gvulup, Diet.ii_con_max_number);
			Array.Fill(ad_in_tchula_gvulup, Diet.ii_con_max_number);
			for (int i = 1; i <= tchulot; i++)
			{
				// Index 0 stays at its default; in ad_in_mechir_mazon it is the fixed cost tested
				// below.
				ad_in_tchula_gvuldown[i] = gvuldown[i - 1];
				for (int j = 1; j <= mezonot; j++) ad_kamut[i, j] = contents[i - 1][j - 1];
			}
			for (int j = 1; j <= mezonot; j++) ad_in_mechir_mazon[j] = mechir[j - 1];
		}

		// Foods 3, nutrients 2: contents 1, 2, 1 and 2, 1, 3; lower bounds 10, 8; prices 2, 3, 4.
		public static Ration P() => new Ration(new[] { new[] { 1.0, 2, 1 }, new[] { 2.0, 1, 3 } }, new[] { 10.0, 8 }, new[] { 2.0, 3, 4 });

		public double Solve(Diet diet) => diet.Main_diet(tchulot, mezonot, yechasim, ad_in_gvulup, ad_in_gvuldown,
			ad_in_tchula_gvulup, ad_in_tchula_gvuldown, ai_in_mone, ai_in_mechane, ai_in_yachasim_updown,
			ad_in_yachasim, ad_in_mechir_mazon, ad_kamut, ref ad_ret_kamut, ref ad_ret_dual_val_con,
			ref ad_ret_sens_lw, ref ad_ret_sens_up, ref ad_ret_cost, ref ai_ret_degel, ref ai_ret_errors);

		/// <summary>
		/// Status 0 is the solved case; only the foods passed are checked, each against column 1 of
		/// ad_ret_kamut, to 9 decimals.
		/// </summary>
		public void AssertSolution(double cost, params double[] kamut)
		{
			Assert.Equal(0, ai_ret_degel);
			Assert.Equal(cost, ad_ret_cost, 9);
			for (int j = 1; j <= kamut.Length; j++) Assert.Equal(kamut[j - 1], ad_ret_kamut[j, 1], 9);
		}
	}

	public class DietTests
	{
		[Fact]
		public void Main_diet_finds_the_least_cost_ration()
		{
			var p = Ration.P();
			// x1 + 2x2 = 10 and 2x1 + x2 = 8 give x1 = 2 and x2 = 4, so the cost is 2·2 + 3·4 =
			// 16, and food 3 stays at 0.
			Assert.Equal(16, p.Solve(new Diet()), 9);
			p.AssertSolution(16, 2, 4, 0);
		}

		[Fact]
		public void Main_diet_gives_dual_values_and_ranges()
		{
			var p = Ration.P();
			p.Solve(new Diet());
			// The duals solve y1 + 2y2 = 2 and 2y1 + y2 = 3, which gives 4/3 and 1/3; column 2
			// holds them negated.
			Assert.Equal(-4.0 / 3, p.ad_ret_dual_val_con[1, 2], 9);
			Assert.Equal(-1.0 / 3, p.ad_ret_dual_val_con[2, 2], 9);
			// Food 3 is out of the ration, so its lower end is the price where it breaks even: 4/3
			// + 3·1/3 = 7/3.
			double[] price_lw = { 1.5, 1, 7.0 / 3 }, price_up = { 3, 4, 99999 };
			for (int j = 1; j <= 3; j++)
			{
				Assert.Equal(price_lw[j - 1], p.ad_ret_sens_lw[j, 1], 9);
				Assert.Equal(price_up[j - 1], p.ad_ret_sens_up[j, 1], 9);
			}
			// Column 2 gives each nutrient bound's range: with bound b1, x1 = (16 − b1)/3 and x2 =
			// (2b1 − 8)/3 stay non-negative from 4 to 16.
			Assert.Equal(4, p.ad_ret_sens_lw[1, 2], 9);
			Assert.Equal(16, p.ad_ret_sens_up[1, 2], 9);
			Assert.Equal(5, p.ad_ret_sens_lw[2, 2], 9);
			Assert.Equal(20, p.ad_ret_sens_up[2, 2], 9);
		}

		// Food 1 at most 3 while nutrient 2 needs x1 >= 8.
		static Ration Infeasible()
		{
			var r = new Ration(new[] { new[] { 1.0 }, new[] { 1.0 } }, new[] { 1.0, 8 }, new[] { 1.0 });
			r.ad_in_gvulup[1] = 3;
			return r;
		}

		[Fact]
		public void Main_diet_reports_unmet_rows_and_unbounded_problems()
		{
			var r = Infeasible();
			r.Solve(new Diet());
			Assert.Equal(1, r.ai_ret_degel);
			// Status 1 marks no feasible ration, and ai_ret_errors[1] names nutrient 2 as the row
			// that cannot be met.
			Assert.Equal(2, r.ai_ret_errors[1]);

			// A negative price with no upper bound lets the cost fall without limit, which is
			// reported as status 5.
			var unbounded = new Ration(new[] { new[] { 1.0 } }, new[] { 1.0 }, new[] { -1.0 });
			unbounded.Solve(new Diet());
			Assert.Equal(5, unbounded.ai_ret_degel);
		}

		[Fact]
		public void Main_diet_applies_bounds_limits_ratios_and_the_fixed_cost()
		{
			var r = Ration.P();
			r.ad_in_tchula_gvuldown[1] = 1;
			r.ad_in_tchula_gvulup[1] = 3;
			r.Solve(new Diet());
			// With nutrient 1 capped at 3: 1 + 2 = 3 and 2 + 6 = 8, at a cost of 2 + 8 = 10.
			r.AssertSolution(10, 1, 0, 2);

			// Food 1 at most 1; food 2 at least 10 / its row-1 content 2 = 5.
			r = Ration.P();
			r.ad_in_gvulup[1] = 1;
			r.ad_in_gvuldown[2] = 10;
			r.Solve(new Diet());
			// Nutrient 2 comes to 2 + 5 + 1 = 8, and the cost is 2 + 15 + 4/3.
			r.AssertSolution(55.0 / 3, 1, 5, 1.0 / 3);

			// The same limits with no lower bound on nutrient 1.
			r = Ration.P();
			r.ad_in_tchula_gvuldown[1] = 0;
			r.ad_in_gvulup[1] = 1;
			r.ad_in_gvuldown[2] = 2;
			r.Solve(new Diet());
			r.AssertSolution(35.0 / 3, 1, 1, 5.0 / 3);

			// Nutrient 2 at least 1.0 times nutrient 1.
			r = Ration.P();
			r.yechasim = 1;
			r.ai_in_mone[1] = 2;
			r.ai_in_mechane[1] = 1;
			r.ad_in_yachasim[1] = 1;
			r.ai_in_yachasim_updown[1] = 1;
			r.Solve(new Diet());
			// Both nutrients come to 10 at 10/3 each of foods 1 and 2, so the ratio holds at
			// equality.
			r.AssertSolution(50.0 / 3, 10.0 / 3, 10.0 / 3, 0);

			r = Ration.P();
			r.ad_in_mechir_mazon[0] = 5;
			r.Solve(new Diet());
			// Index 0 of the prices is added as a fixed amount: 16 + 5 = 21, with the same
			// quantities.
			r.AssertSolution(21, 2, 4, 0);
		}

		[Fact]
		public void Main_diet_on_one_object_gives_the_same_results_as_on_new_objects()
		{
			var diet = new Diet();
			// One Diet solves a larger problem, then a smaller one; q's answer must not pick up
			// entries left over from P.
			Ration.P().Solve(diet);
			var q = new Ration(new[] { new[] { 1.0, 1 } }, new[] { 5.0 }, new[] { 2.0, 1 });
			q.Solve(diet);
			q.AssertSolution(5, 0, 5);
			var p = Ration.P();
			p.Solve(diet);
			p.AssertSolution(16, 2, 4, 0);

			// After an infeasible run, the next solve must report status 0 and clear error entries
			// 1 to 10.
			Infeasible().Solve(diet);
			p = Ration.P();
			p.Solve(diet);
			Assert.Equal(0, p.ai_ret_degel);
			for (int i = 1; i <= 10; i++) Assert.Equal(0, p.ai_ret_errors[i]);
		}
	}
}
