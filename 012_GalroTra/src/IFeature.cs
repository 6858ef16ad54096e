/*
 * Contract for looking up a Feature by its code and UI name.
 */
using System;
using CTG_Entities;

namespace GalroTra
{
    public interface IFeature
    {
        Feature GetFeature(String featuerCode, string uIName);
    }
}
