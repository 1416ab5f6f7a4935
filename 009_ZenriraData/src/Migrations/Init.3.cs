using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;

#nullable disable

namespace Zenrira.Data.Migrations;

/// <inheritdoc />
[DbContext(typeof(Model.SyrorelContext))]
[Migration("20240102100500_Init")]
public class Init : Migration {
}
