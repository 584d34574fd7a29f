/*
 * Contract for listing all patrol readers and fetching one by its identifier.
 */
using System.Collections.Generic;
using PatrolMaster3.BusinessObjects;

namespace PatrolMaster3.DataLayer
{
    public interface IReadersDataLayer
    {
        List<PatrolMasterReader> GetPatrolReaders();
        PatrolMasterReader GetReader(string readerId);
    }
}
