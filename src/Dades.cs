/// <summary>
/// The player's data, shared by the scripts: filled from the server's answers.
/// </summary>
public static class Dades
{
	public static string url, email, nick;
	public static int diners, index, idUser, temp, brut, menjant, pro, nivell, capacitat, punts;
	public static peix[] arrayPeixos = new peix[100];
	public static coral[] arrayCorals = new coral[100];
	public static servidors[] arrayServidors = new servidors[100];
}
