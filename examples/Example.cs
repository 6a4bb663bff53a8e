// The calling program's part: fills the arrays, calls JalviNia.Diet and SyraVio.inbreeding, prints the results.
// dotnet run examples/Example.cs [pedigree file] [sire] [dam] [file to save to]
#:project ../src/JalviNia/JalviNia.csproj
#:project ../src/SyraVio/SyraVio.csproj

// A ration of three foods (1 corn, 2 soybean meal, 3 hay). Nutrient 1 is dry matter (kg), 20 to 22;
// nutrient 2 is protein (kg), at least 3; hay at most 8 kg; protein at least 0.16 of dry matter.
double[] ad_in_gvulup = new double[101], ad_in_gvuldown = new double[101];
double[] ad_in_tchula_gvulup = new double[51], ad_in_tchula_gvuldown = new double[51];
int[] ai_in_mone = new int[61], ai_in_mechane = new int[61], ai_in_yachasim_updown = new int[61];
double[] ad_in_yachasim = new double[61], ad_in_mechir_mazon = new double[401];
double[,] ad_kamut = new double[361, 101];
double[,] ad_ret_kamut = new double[401, 3], ad_ret_dual_val_con = new double[401, 4];
double[,] ad_ret_sens_lw = new double[201, 4], ad_ret_sens_up = new double[201, 4];
int[] ai_ret_errors = new int[11];
double ad_ret_cost = 0;
long ai_ret_degel = 0;

Array.Fill(ad_in_gvulup, JalviNia.Diet.ii_con_max_number);
Array.Fill(ad_in_tchula_gvulup, JalviNia.Diet.ii_con_max_number);
double[] protein = { 0, 0.09, 0.48, 0.15 };
double[] price = { 0, 0.25, 0.45, 0.15 };
for (int food = 1; food <= 3; food++)
{
	ad_kamut[1, food] = 1.0;
	ad_kamut[2, food] = protein[food];
	ad_in_mechir_mazon[food] = price[food];
}
ad_in_tchula_gvuldown[1] = 20;
ad_in_tchula_gvulup[1] = 22;
ad_in_tchula_gvuldown[2] = 3;
ad_in_gvulup[3] = 8;
ai_in_mone[1] = 2;
ai_in_mechane[1] = 1;
ad_in_yachasim[1] = 0.16;
ai_in_yachasim_updown[1] = 1;

var diet = new JalviNia.Diet();
diet.Main_diet(2, 3, 1, ad_in_gvulup, ad_in_gvuldown, ad_in_tchula_gvulup, ad_in_tchula_gvuldown,
	ai_in_mone, ai_in_mechane, ai_in_yachasim_updown, ad_in_yachasim, ad_in_mechir_mazon, ad_kamut,
	ref ad_ret_kamut, ref ad_ret_dual_val_con, ref ad_ret_sens_lw, ref ad_ret_sens_up,
	ref ad_ret_cost, ref ai_ret_degel, ref ai_ret_errors);
Console.WriteLine($"diet: status {ai_ret_degel}, cost {ad_ret_cost:0.####}");
for (int food = 1; food <= 3; food++)
	Console.WriteLine($"  food {food}: quantity {ad_ret_kamut[food, 1]:0.####}, price range {ad_ret_sens_lw[food, 1]:0.####} to {ad_ret_sens_up[food, 1]:0.####}");

string pedigree = args.Length > 0 ? args[0] : "examples/pedigree.txt";
var matrix = new SyraVio.inbreeding();
string error = matrix.LoadMatrixFile(pedigree);
if (error != "")
{
	Console.WriteLine($"{pedigree}: {error}");
	return 1;
}
Console.WriteLine($"pedigree: {matrix.CalcMatrix_all()} animals");
for (long animal = 1; animal <= matrix.MatrixCount; animal++)
	Console.WriteLine($"  animal {animal}: inbreeding {matrix.str_kirva[animal].output_inb:0.######}");
int sire = args.Length > 2 ? int.Parse(args[1]) : 4;
int dam = args.Length > 2 ? int.Parse(args[2]) : 7;
Console.WriteLine($"trial mating {sire} x {dam}: inbreeding {matrix.CalcKirva(sire, dam):0.######}");
if (args.Length > 3)
{
	matrix.SaveMatrixFile(args[3]);
	Console.WriteLine($"saved to {args[3]}");
}
return 0;
