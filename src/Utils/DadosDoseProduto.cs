/*
 * Holds a product name with an integer dose for binding; the parameterless constructor sets
 * "Produto" and 0, the other takes both values as given.
 */
using System.ComponentModel;
using PropertyChanged;
using Solribex.Presentation.View.Visual.ModelDisplay;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Utils;

[SuppressPropertyChangedWarnings]
public class DadosDoseProduto : INotifyPropertyChanged
{
    public DadosDoseProduto()
    {
        Nome = "Produto";
        Dose = 0;
    }

    public DadosDoseProduto(string nome, int dose)
    {
        Nome = nome;
        Dose = dose;
    }

    public event PropertyChangedEventHandler PropertyChanged;

    public string Nome { get; set; }

    public int Dose { get; set; }
}
