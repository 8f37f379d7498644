/*
 * Picks the Instrument subclass for a model: each of four enum values maps to its own class, and
 * any other value gets a plain Instrument. The parameterless overload takes the model from global
 * settings.
 */
using System;
using Gartatia.Rebounder.Model;

namespace Gartatia.Rebounder.DataAccess
{
    public class InstrumentFactory
    {
        public static Instrument CreateInstrument(InstrumentModel instrumentModel)
        {
            switch (instrumentModel)
            {
                case InstrumentModel.HT75D:
                    return new Instrument75D();

                case InstrumentModel.HT75W:
                    return new Instrument75W();

                case InstrumentModel.HT225D:
                    return new Instrument225();

                case InstrumentModel.HT20D:
                    return new Instrument20();

                default:
                    return new Instrument();
            }
        }

        public static Instrument CreateInstrument()
        {
            // Enum.Parse is case-sensitive here and throws ArgumentException when the stored text
            // names no model.
            InstrumentModel instrumentModel = (InstrumentModel)Enum.Parse(typeof(InstrumentModel), GlobalVariables.CurrentInstrumentInfo.InstrumentModel);

            return CreateInstrument(instrumentModel);
        }


    }
}
