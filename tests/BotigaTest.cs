/*
 * Checks the shop browser: opening it shows the first fish's description, value and food label;
 * thirty presses forward stop on the last of 24 fish instead of wrapping, two presses back reach
 * Fish 22, and the coral list stops at Coral 10 and at Coral 1 at its two ends; closing hides the
 * shop canvas.
 */
using Xunit;

public class BotigaTest
{
	[Fact]
	public void LaBotigaMostraCadaPeixICoralIAturaAlsExtrems()
	{
		var partida = new Partida();
		partida.Fer("mostrarObjecte", "botoPeixos");
		Assert.True(partida.Veu("canvasComprar"));
		Assert.Equal("Fish 1", partida.Text("descripcioPeix"));
		Assert.Equal("100", partida.Text("labelValorActual"));
		Assert.Equal("F. Sensivity : 1x", partida.Text("labelFood"));
		for (int i = 0; i < 30; i++)
		{
			partida.Fer("sumarIndex");
		}
		Assert.Equal("Fish 24", partida.Text("descripcioPeix"));
		Assert.Equal("1250", partida.Text("labelValorActual"));
		Assert.Equal("imatgesPeixos[23]", partida.Imatge("imatge"));
		partida.Fer("restarIndex", "restarIndex");
		Assert.Equal("Fish 22", partida.Text("descripcioPeix"));
		partida.Fer("botoCorals");
		for (int i = 0; i < 12; i++)
		{
			partida.Fer("sumarIndex");
		}
		Assert.Equal("Coral 10", partida.Text("labelDescripcioCorals"));
		Assert.Equal("550", partida.Text("labelValorActual"));
		for (int i = 0; i < 12; i++)
		{
			partida.Fer("restarIndex");
		}
		Assert.Equal("Coral 1", partida.Text("labelDescripcioCorals"));
		Assert.Equal("Coral 1, a placeholder description", partida.Text("descripcioPeix"));
		partida.Fer("mostrarObjecte");
		Assert.False(partida.Veu("canvasComprar"));
	}
}
