// Stand-in for the Telvovio.PluginSupport.Security assembly: the data-box types (GdDataSource),
// numbered as ISDS numbers data-box types.
namespace Telvovio.PluginSupport.Security
{
    public enum GdDataSource
    {
        OVM = 10,
        OVM_notar = 11,
        OVM_exekut = 12,
        OVM_req = 13,
        OVM_FO = 14,
        OVM_PFO = 15,
        OVM_PO = 16,
        PO = 20,
        PO_zaklad = 21,
        PO_req = 22,
        PFO = 30,
        PFO_advokat = 31,
        PFO_danpor = 32,
        PFO_insspr = 33,
        PFO_auditor = 34,
        PFO_znalec = 35,
        PFO_tlumocnik = 36,
        PFO_archivar = 37,
        PFO_iaat = 38,
        PFO_azi = 39,
        FO = 40,
        PFO_req = 50
    }
}
