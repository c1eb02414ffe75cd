using Microsoft.EntityFrameworkCore;
using Api_Drarovo.src.Infrastructure.Configurations;

var builder = WebApplication.CreateBuilder(args);

// Without AllowEmptyInputInBodyModelBinding an empty body is refused before the controller checks the headers.
builder.Services.AddControllers(options => options.AllowEmptyInputInBodyModelBinding = true);
builder.Services.AddDbContext<AppDbContext>(options => options.UseNpgsql(builder.Configuration.GetConnectionString("DefaultConnection")));
builder.Services.AddMediatR(config => config.RegisterServicesFromAssembly(typeof(Program).Assembly));

var app = builder.Build();
app.MapControllers();
app.Run();
