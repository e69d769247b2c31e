/*
 * Keeps Sample objects in a list and hands out one per filename, using a linear search that
 * compares names with ordinal, case-sensitive string equality. Both getters look up the name first
 * and add a new entry only when none exists, so each filename gets at most one entry through them.
 * GetOrCreateEmpty stores a Sample with no Format or Data. GetOrLoad reads the WAV file, but if
 * the name was already registered empty, it returns that empty Sample unchanged. If the load
 * throws, nothing is added. A null filename makes every lookup throw ArgumentNullException.
 */
namespace DalvaNix.Sound
{
	internal class SampleCache
	{
		// Fields
		protected System.Collections.ArrayList samples = new System.Collections.ArrayList();

		// Constructors
		public SampleCache()
		{
		}
		static SampleCache()
		{
		}

		// Methods
		public DalvaNix.Sound.Sample GetOrCreateEmpty(string filename)
		{
			if (filename == null)
			{
				throw new System.ArgumentNullException(TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("bgBvACAAZQBuAHQAcgB5AE4AYQBtAGUAIABnAGkAdgBlAG4A"));
			}

			DalvaNix.Sound.Sample sample = Find(filename);
			if (sample != null)
			{
				return sample;
			}

			sample = new DalvaNix.Sound.Sample();
			sample.Filename = filename;
			samples.Add(sample);
			return sample;
		}
		public DalvaNix.Sound.Sample GetOrLoad(string filename)
		{
			if (filename == null)
			{
				throw new System.ArgumentNullException(TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("bgBvACAAZQBuAHQAcgB5AE4AYQBtAGUAIABnAGkAdgBlAG4A"));
			}

			DalvaNix.Sound.Sample sample = Find(filename);
			if (sample != null)
			{
				return sample;
			}

			sample = new DalvaNix.Sound.Sample(filename);
			samples.Add(sample);
			return sample;
		}
		public DalvaNix.Sound.Sample Find(string filename)
		{
			if (filename == null)
			{
				throw new System.ArgumentNullException(TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("bgBvACAAZQBuAHQAcgB5AE4AYQBtAGUAIABnAGkAdgBlAG4A"));
			}

			System.Collections.IEnumerator enumerator = samples.GetEnumerator();
			while (enumerator.MoveNext())
			{
				// Only exact string equality matches, so two different spellings of the same path
				// become two separate entries. The first match in insertion order is returned.
				if (((DalvaNix.Sound.Sample)enumerator.Current).Filename == filename)
				{
					return (DalvaNix.Sound.Sample)enumerator.Current;
				}
			}

			return null;
		}
		public void ResetLastPlayedTimes()
		{
			// This sets LastPlayedTime back to DateTime.MinValue on every cached sample, loaded or
			// empty.
			System.Collections.IEnumerator enumerator = samples.GetEnumerator();
			while (enumerator.MoveNext())
			{
				((DalvaNix.Sound.Sample)enumerator.Current).ResetLastPlayedTime();
			}
		}
	}
}
