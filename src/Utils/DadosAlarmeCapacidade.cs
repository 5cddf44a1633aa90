using System.ComponentModel;
using PropertyChanged;
using Solribex.Maquina.Mensagens.AberturaAlarmes;
using Solribex.Presentation.View.Visual.ModelDisplay;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Utils;

/// <summary>
/// Change notifications are raised for the settable properties; the computed properties below
/// depend on them.
/// </summary>
[SuppressPropertyChangedWarnings]
public class DadosAlarmeCapacidade : INotifyPropertyChanged
{
    /// <summary>
    /// Default tank of 1000 L with the alarm at 100 L, which is 10 % and valid.
    /// </summary>
    public DadosAlarmeCapacidade()
    {
        NomeProduto = "produto";
        Identificacao = NomeProduto;
        CapacidadeDoTanque = 1000;
        LtNivelAlarme = 100;
    }

    /// <summary>
    /// Leaves capacity and alarm level at 0, so CampoInvalido is true until a capacity above the
    /// alarm level is set.
    /// </summary>
    public DadosAlarmeCapacidade(string identificacao)
    {
        Identificacao = identificacao;
        NomeProduto = identificacao;
    }

    public event PropertyChangedEventHandler PropertyChanged;

    public string Identificacao { get; set; }

    public string NomeProduto { get; set; }

    public float CapacidadeDoTanque { get; set; }

    public float LtNivelAlarme { get; set; }

    /// <summary>
    /// Alarm level as a percentage of capacity, clamped to 0..100; an alarm level of 0 or less
    /// gives 0. For example, 100 L of 1000 L gives 10.
    /// </summary>
    public float PorcentagemNivelAlarme => LtNivelAlarme > 0 ? Math.Clamp(LtNivelAlarme / CapacidadeDoTanque * 100, 0, 100) : 0;

    /// <summary>
    /// The alarm level must be strictly below capacity; equal values count as invalid.
    /// </summary>
    public bool CampoInvalido => LtNivelAlarme >= CapacidadeDoTanque;
}
