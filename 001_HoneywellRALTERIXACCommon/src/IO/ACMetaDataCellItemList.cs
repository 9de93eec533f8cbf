/*
 * A named list of ACMetaDataCellItem with no added members.
 */
using System.Collections.Generic;

namespace Honeywell.RALTERIX.ACCommon.IO
{
    public class ACMetaDataCellItemList : List<ACMetaDataCellItem>
    {
        public ACMetaDataCellItemList()
        {
        }
    }
}
