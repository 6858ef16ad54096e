using System;
using DALVEVIK_Entities;

namespace GalroTra
{
    public interface IFeature
    {
        Feature GetFeature(String featuerCode, string uIName);
    }
}
