using System;

namespace MCXShape
{
    /// <summary>
    /// Counts the LonWorks function blocks and their entries while the self-documentation
    /// strings are written. A block holds GetDefaultFB_Entry() entries; when it is full the next
    /// entry opens a new block.
    /// </summary>
    public class FunctionBlock
    {
        private const int DefaultFB_Entry = 64;
        private int m_FB = 1;
        private int m_Entry = 0;

        public int GetDefaultFB_Entry()
        {
            return DefaultFB_Entry;
        }

        public int GetFB()
        {
            if (m_Entry >= DefaultFB_Entry)
            {
                m_FB++;
                m_Entry = 0;
            }
            return m_FB;
        }

        public int GetNewLonEntryFB()
        {
            if (m_Entry >= DefaultFB_Entry)
            {
                m_FB++;
                m_Entry = 0;
            }
            m_Entry++;
            return m_Entry;
        }

        public void SetNewFB()
        {
            m_FB++;
            m_Entry = 0;
        }
    }
}
